/*
 * Maps the iso.tr_identity_type lookup table, which gives each identity type a description and
 * lists the TmUser rows that refer to it through id_identity_type. Instances compare by Id alone.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    using FluentNHibernate.Mapping;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Infrastructure.Core.DomainModel;

    public class TrIdentityType
    {
        public TrIdentityType()
        {
            // Starts Users empty, so the list is not null on a new instance.
            Users = new List<TmUser>();
        }
        /// <summary>
        /// Tipe identity (nip, email, undifined).
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// Deskripsi dari tipe identity.
        /// </summary>
        public virtual string Description { get; set; }


        public virtual IList<TmUser> Users { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            TrIdentityType t = obj as TrIdentityType;
            if (t == null) return false;

            return this.Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }

    public class TrIdentityTypeMap : ClassMap<TrIdentityType>
    {
        public TrIdentityTypeMap()
        {
            Schema("iso");
            Table("tr_identity_type");
            LazyLoad();
            // The type id is assigned by the caller, and user rows point to it through their
            // id_identity_type column.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id_identity_type").Length(36);
            Map(x => x.Description).Column("description").Length(254).Not.Nullable();
            // Inverse, so changes to this list alone do not set id_identity_type on any user row.
            HasMany(x => x.Users)
                .KeyColumn("id_identity_type")
                .Inverse();
        }
    }

}
