/*
 * Describes one proposed change to a property type as a row of iso.th_fc_propertytype, keeping the
 * property type, definition reference and user as plain id strings rather than loaded objects. The
 * row's own Id is assigned by the caller and drives Equals and GetHashCode, so it has to be set
 * before saving or comparing.
 */
using System;
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    /// <summary>
    /// Proposal-history record for a property type, with the related ids kept as plain strings.
    /// </summary>
    public class ThFcPropertyType
    {
        private string _id;
        private string _idPropertyType;
        /// <summary>
        /// A plain string, not a mapped reference; its column is optional and 254 wide, the same
        /// width as the key of fc_definitionreference.
        /// </summary>
        private string _idDefinitionReference;
        private string _memberName;
        private string _definition;
        /// <summary>
        /// Nullable, so a missing cardinality stays null instead of becoming zero.
        /// </summary>
        private int? _cardinality;
        /// <summary>
        /// Raw integers with no range checked here, so their meaning must agree with the code that
        /// reads them.
        /// </summary>
        private int _proposalType;
        private int _proposalStatus;
        /// <summary>
        /// Left unset, this holds DateTime.MinValue, and that value is what the required column
        /// receives.
        /// </summary>
        private DateTime _proposalDate;
        private string _idUser;

        public ThFcPropertyType() { }

        /// <summary>
        /// The mapping has no generator, so a row saved without an Id fails.
        /// </summary>
        public virtual string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string IdPropertyType
        {
            get { return _idPropertyType; }
            set { _idPropertyType = value; }
        }

        public virtual string IdDefinitionReference
        {
            get { return _idDefinitionReference; }
            set { _idDefinitionReference = value; }
        }

        public virtual string MemberName
        {
            get { return _memberName; }
            set { _memberName = value; }
        }

        public virtual string Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        public virtual int? Cardinality
        {
            get { return _cardinality; }
            set { _cardinality = value; }
        }

        public virtual int ProposalType
        {
            get { return _proposalType; }
            set { _proposalType = value; }
        }

        public virtual int ProposalStatus
        {
            get { return _proposalStatus; }
            set { _proposalStatus = value; }
        }

        public virtual DateTime ProposalDate
        {
            get { return _proposalDate; }
            set { _proposalDate = value; }
        }

        public virtual string IdUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }

        /// <summary>
        /// Equality comparison
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The as cast makes every other type compare unequal; another record whose Id is null
            // is also unequal.
            ThFcPropertyType t = obj as ThFcPropertyType;
            if (t == null)
                return false;

            // Throws NullReferenceException when this record has no Id.
            return Id.Equals(t.Id);
        }

        /// <summary>
        /// Get hashcode function
        /// </summary>
        public override int GetHashCode()
        {
            // The hash follows Id, so changing Id after the record is put in a hash set or
            // dictionary loses it there.
            return Id.GetHashCode();
        }
    }

    public class ThFcPropertyTypeMap : ClassMap<ThFcPropertyType>
    {
        public ThFcPropertyTypeMap()
        {
            Schema("iso");
            Table("th_fc_propertytype");
            // Lazy loading proxies this class, which is why every property is virtual.
            LazyLoad();

            // Own key for the history row; the property type being changed goes in
            // id_propertytype.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
            // Required: every history row must name the property type it belongs to.
            Map(x => x.IdPropertyType).Column("id_propertytype").Length(254).Not.Nullable();
            Map(x => x.IdDefinitionReference).Column("id_definitionreference").Length(254);
            Map(x => x.MemberName).Column("membername").Length(254);
            Map(x => x.Definition).Column("definition").Length(254);
            // Mapped from int?, so a null cardinality is written as a database null.
            Map(x => x.Cardinality).Column("cardinality");
            // The int and DateTime fields always hold a value; of these four required columns,
            // only IdUser can be missing at save time.
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }
    }
}
