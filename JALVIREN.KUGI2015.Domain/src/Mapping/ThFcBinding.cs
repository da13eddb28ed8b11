/*
 * Maps one row of iso.th_fc_binding, a proposal that links a code to a property type id and
 * records the proposal type, status, date and proposing user. ThFcBinding holds the row and
 * compares instances by Id alone. ThFcBindingMap binds each property to its column and marks which
 * columns must be filled.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    using FluentNHibernate.Mapping;
    using System;
    using Infrastructure.Core.DomainModel;
    public class ThFcBinding
    {
        public ThFcBinding() { }
        /// <summary>
        /// Id record.
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// Code (tx_class_child).
        /// </summary>
        public virtual string Code { get; set; }

        /// <summary>
        /// id_propertytype (wr iso).
        /// </summary>
        public virtual string IdPropertyType { get; set; }

        /// <summary>
        /// deskripsi.
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// Tipe pengajuan.
        /// </summary>
        public virtual int ProposalType { get; set; }

        /// <summary>
        /// Status pengajuan.
        /// </summary>
        public virtual int ProposalStatus { get; set; }

        /// <summary>
        /// Tanggal pengajuan.
        /// </summary>
        public virtual DateTime ProposalDate { get; set; }

        /// <summary>
        /// id user pengaju.
        /// </summary>
        public virtual string IdUser { get; set; }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            ThFcBinding t = obj as ThFcBinding;
            if (t == null) return false;

            // Equality and hashing rest on Id alone, so Id must be set before an instance is
            // compared or put in a hashed collection.
            return this.Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }

    public class ThFcBindingMap : ClassMap<ThFcBinding>
    {
        public ThFcBindingMap()
        {
            Schema("iso");
            Table("th_fc_binding");
            LazyLoad();
            // Assigned means NHibernate never creates the id, so the caller must set a string of
            // up to 36 characters before saving.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
            Map(x => x.Code).Column("code").Length(254).Not.Nullable();
            Map(x => x.IdPropertyType).Column("id_propertytype").Length(254).Not.Nullable();
            // Description is the only nullable column here, and its length is set to int.MaxValue
            // so no length cap applies.
            Map(x => x.Description).Column("description").Length(int.MaxValue);
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }
    }

}
