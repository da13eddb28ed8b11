/*
 * Holds one proposal about an attribute: the attribute's own fields (member name, definition,
 * cardinality, code, value unit and type), the ids and codes of its category, subcategory and
 * feature, Defsrc strings, and the proposal's type, status, date, proposing user and institution.
 * Each property is a plain get/set over its field. Several values come as an id or number with a
 * separate name or description beside it, and nothing in this class derives one from the other.
 */
using System;
namespace JALVIREN.KUGI2015.Model.Mapping
{
    /// <summary>
    /// Kelas untuk menampung atau memetakan entitas ProposalAttribute
    /// </summary>
    public class ProposalAttributeModel
    {
        private string _attributeId;
        /// <summary>
        /// Category, subcategory and feature are each held both as an id and as a code; the pairs
        /// are set separately and nothing checks that they name the same entry or that the
        /// subcategory and feature belong to the category.
        /// </summary>
        private string _categoryId;
        private string _categoryCode;
        private string _subCategoryId;
        private string _subCategoryCode;
        private string _featureId;
        private string _featureCode;
        private string _memberName;
        private string _definition;
        /// <summary>
        /// Nullable, so an unset cardinality reads as null rather than 0; callers must tell the two
        /// apart, since 0 is a distinct stored value.
        /// </summary>
        private int? _cardinality;
        private string _code;
        private string _valueMeasurementUnit;
        private string _valueType;
        /// <summary>
        /// The Defsrc fields mirror DefinitionSourceModel's properties as flat strings; the date
        /// stays text with no parsing.
        /// </summary>
        private string _defsrcDate;
        private string _defsrcDateType;
        private string _defsrcEdition;
        private string _defsrcOrganisationName;
        private string _defsrcRole;
        private string _defsrcOtherCitationDetails;
        /// <summary>
        /// A plain int, so an unset proposal type reads as 0 and cannot be told apart from an
        /// explicit 0.
        /// </summary>
        private int _proposalType;
        /// <summary>
        /// Text beside the numeric type; it is set independently, so it is only as current as
        /// whoever last assigned it.
        /// </summary>
        private string _proposalTypeDescription;
        /// <summary>
        /// Same as the type: an unset status reads 0, and the description in the next field is not
        /// derived from it.
        /// </summary>
        private int _proposalStatus;
        private string _proposalStatusDescription;
        /// <summary>
        /// Not nullable; an instance whose date was never set reports DateTime.MinValue.
        /// </summary>
        private DateTime _proposalDate;
        /// <summary>
        /// User id and full name are stored side by side; changing the id does not refresh the
        /// name.
        /// </summary>
        private string _idUser;
        private string _userFullname;
        /// <summary>
        /// Institution id, its name and the separate other-institution text are three independent
        /// strings; nothing here decides which one applies when more than one is set.
        /// </summary>
        private string _idInstitution;
        private string _institutionName;
        private string _otherInstitution;


        public string AttributeId
        {
            get { return _attributeId; }
            set { _attributeId = value; }
        }

        public string CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }

        public string CategoryCode
        {
            get { return _categoryCode; }
            set { _categoryCode = value; }
        }

        public string SubCategoryId
        {
            get { return _subCategoryId; }
            set { _subCategoryId = value; }
        }

        public string SubCategoryCode
        {
            get { return _subCategoryCode; }
            set { _subCategoryCode = value; }
        }

        public string FeatureId
        {
            get { return _featureId; }
            set { _featureId = value; }
        }

        public string FeatureCode
        {
            get { return _featureCode; }
            set { _featureCode = value; }
        }

        public string MemberName
        {
            get { return _memberName; }
            set { _memberName = value; }
        }

        public string Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        public int? Cardinality
        {
            get { return _cardinality; }
            set { _cardinality = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string ValueMeasurementUnit
        {
            get { return _valueMeasurementUnit; }
            set { _valueMeasurementUnit = value; }
        }

        public string ValueType
        {
            get { return _valueType; }
            set { _valueType = value; }
        }

        public string DefsrcDate
        {
            get { return _defsrcDate; }
            set { _defsrcDate = value; }
        }

        public string DefsrcDateType
        {
            get { return _defsrcDateType; }
            set { _defsrcDateType = value; }
        }

        public string DefsrcEdition
        {
            get { return _defsrcEdition; }
            set { _defsrcEdition = value; }
        }

        public string DefsrcOrganisationName
        {
            get { return _defsrcOrganisationName; }
            set { _defsrcOrganisationName = value; }
        }

        public string DefsrcRole
        {
            get { return _defsrcRole; }
            set { _defsrcRole = value; }
        }

        public string DefsrcOtherCitationDetails
        {
            get { return _defsrcOtherCitationDetails; }
            set { _defsrcOtherCitationDetails = value; }
        }

        public int ProposalType
        {
            get { return _proposalType; }
            set { _proposalType = value; }
        }

        public string ProposalTypeDescription
        {
            get { return _proposalTypeDescription; }
            set { _proposalTypeDescription = value; }
        }

        public int ProposalStatus
        {
            get { return _proposalStatus; }
            set { _proposalStatus = value; }
        }

        public string ProposalStatusDescription
        {
            get { return _proposalStatusDescription; }
            set { _proposalStatusDescription = value; }
        }

        public DateTime ProposalDate
        {
            get { return _proposalDate; }
            set { _proposalDate = value; }
        }

        public string IdUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }

        public string UserFullname
        {
            get { return _userFullname; }
            set { _userFullname = value; }
        }

        public string IdInstitution
        {
            get { return _idInstitution; }
            set { _idInstitution = value; }
        }

        public string InstitutionName
        {
            get { return _institutionName; }
            set { _institutionName = value; }
        }

        public string OtherInstitution
        {
            get { return _otherInstitution; }
            set { _otherInstitution = value; }
        }
    }
}
