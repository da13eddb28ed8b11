/*
 * Maps a listed-value proposal record to iso.tx_listed_value with Fluent NHibernate. The record is
 * flat: category, subcategory, feature and attribute each appear as an id and code string pair
 * instead of entity links. These are followed by label, definition, definition-source citation
 * fields, and the proposal type, status, date and user that ThFcDefinitionReference also carries.
 * Nothing is loaded through relations; the map only binds each property to one column, and
 * equality uses the assigned Id.
 */
using System;
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class TxListedValue
    {
        private string _id;
        /// <summary>
        /// Each id and code pair is stored independently; nothing in the class or the map checks
        /// that an id and its code point at the same item.
        /// </summary>
        private string _categoryId;
        private string _categoryCode;
        private string _subCategoryId;
        private string _subCategoryCode;
        private string _featureId;
        private string _featureCode;
        private string _attributeId;
        private string _attributeCode;
        private string _label;
        private string _definition;
        /// <summary>
        /// The definition-source fields are all plain strings, including DefsrcDate, so no date
        /// parsing or format check happens here. Whatever text is set is stored as is, up to the
        /// declared 254 characters.
        /// </summary>
        private string _defsrcDate;
        private string _defsrcDateType;
        private string _defsrcEdition;
        private string _defsrcOrganisationName;
        private string _defsrcRole;
        private string _defsrcOtherCitationDetails;
        /// <summary>
        /// Proposal type and status default to 0 on a new object. With not-null int columns, that 0
        /// is what gets written if they are never set.
        /// </summary>
        private int _proposalType;
        private int _proposalStatus;
        /// <summary>
        /// ProposalDate defaults to DateTime.MinValue when not set; since a DateTime cannot be
        /// null, the not-null mapping cannot reject it.
        /// </summary>
        private DateTime _proposalDate;
        private string _idUser;

        /// <summary>
        /// The empty constructor leaves every string null; NHibernate uses it to build instances
        /// when loading rows.
        /// </summary>
        public TxListedValue() { }

        public virtual string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        public virtual string CategoryCode
        {
            get { return _categoryCode; }
            set { _categoryCode = value; }
        }

        public virtual string SubCategoryId
        {
            get { return _subCategoryId; }
            set { _subCategoryId = value; }
        }

        public virtual string SubCategoryCode
        {
            get { return _subCategoryCode; }
            set { _subCategoryCode = value; }
        }

        public virtual string FeatureId
        {
            get { return _featureId; }
            set { _featureId = value; }
        }

        public virtual string FeatureCode
        {
            get { return _featureCode; }
            set { _featureCode = value; }
        }

        public virtual string AttributeId
        {
            get { return _attributeId; }
            set { _attributeId = value; }
        }

        public virtual string AttributeCode
        {
            get { return _attributeCode; }
            set { _attributeCode = value; }
        }

        public virtual string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public virtual string Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        public virtual string DefsrcDate
        {
            get { return _defsrcDate; }
            set { _defsrcDate = value; }
        }

        public virtual string DefsrcDateType
        {
            get { return _defsrcDateType; }
            set { _defsrcDateType = value; }
        }

        public virtual string DefsrcEdition
        {
            get { return _defsrcEdition; }
            set { _defsrcEdition = value; }
        }

        public virtual string DefsrcOrganisationName
        {
            get { return _defsrcOrganisationName; }
            set { _defsrcOrganisationName = value; }
        }

        public virtual string DefsrcRole
        {
            get { return _defsrcRole; }
            set { _defsrcRole = value; }
        }

        public virtual string DefsrcOtherCitationDetails
        {
            get { return _defsrcOtherCitationDetails; }
            set { _defsrcOtherCitationDetails = value; }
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

            TxListedValue t = obj as TxListedValue;
            if (t == null)
                return false;

            // Only Id takes part in equality, and Id must be non-null, since calling Equals on a
            // null string throws.
            return Id.Equals(t.Id);
        }

        /// <summary>
        /// Get hashcode function
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from the Id string, matching Equals, so two objects with equal Ids
            // share a hash.
            return Id.GetHashCode();
        }
    }

    /// <summary>
    /// This class is responsible for mapping the TxListedValue object
    /// </summary>
    public class TxListedValueMap : ClassMap<TxListedValue>
    {
        /// <summary>
        /// Binds each property to one column of iso.tx_listed_value. LazyLoad makes NHibernate hand
        /// out proxies, which is why every property is virtual.
        /// </summary>
        public TxListedValueMap()
        {
            Schema("iso");
            Table("tx_listed_value");
            LazyLoad();

            // Id is assigned by the caller and limited to 36 characters, the length of a
            // hyphenated Guid string, matching the other id columns here.
            Id(x => x.Id).GeneratedBy.Assigned().Column("listed_value_id").Length(36);
            Map(x => x.CategoryId).Column("category_id").Length(36);
            Map(x => x.CategoryCode).Column("category_code").Length(254);
            Map(x => x.SubCategoryId).Column("sub_category_id").Length(36);
            Map(x => x.SubCategoryCode).Column("sub_category_code").Length(254);
            Map(x => x.FeatureId).Column("feature_id").Length(36);
            Map(x => x.FeatureCode).Column("feature_code").Length(254);
            Map(x => x.AttributeId).Column("attribute_id").Length(36);
            Map(x => x.AttributeCode).Column("attribute_code").Length(254);
            // Label and Definition take the 254-character length used for every non-id text column
            // in this map.
            Map(x => x.Label).Column("label").Length(254);
            Map(x => x.Definition).Column("definition").Length(254);
            Map(x => x.DefsrcDate).Column("defsrc_date").Length(254);
            Map(x => x.DefsrcDateType).Column("defsrc_date_type").Length(254);
            Map(x => x.DefsrcEdition).Column("defsrc_edition").Length(254);
            Map(x => x.DefsrcOrganisationName).Column("defsrc_organisation_name").Length(254);
            Map(x => x.DefsrcRole).Column("defsrc_role").Length(254);
            Map(x => x.DefsrcOtherCitationDetails).Column("defsrc_other_citation_details").Length(254);
            // The four proposal columns and the user id are declared not null. The int and
            // DateTime values always hold a value, so only IdUser can actually be null against
            // that rule on write.
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }
    }

}
