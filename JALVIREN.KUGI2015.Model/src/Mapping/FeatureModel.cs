/*
 * Holds one feature's own fields together with Defsrc- and InhRel-prefixed strings, the codes of
 * its category and subcategory, and a list of its attributes. Every property simply stores and
 * returns its backing field; nothing is computed, validated or defaulted, so unset strings and the
 * attribute list read as null.
 */
using System.Collections.Generic;
namespace JALVIREN.KUGI2015.Model.Mapping
{
    /// <summary>
    /// Kelas untuk menampung atau memetakan entitas Feature
    /// </summary>
    public class FeatureModel
    {
        private string _featureCode;
        private string _typeName;
        private string _definition;
        /// <summary>
        /// Nullable bool gives three states: true, false, and null for not set; callers must handle
        /// null, for example with == true or GetValueOrDefault().
        /// </summary>
        private bool? _isAbstract;
        /// <summary>
        /// Aliases is a single string, not a list; nothing here splits it into separate aliases.
        /// </summary>
        private string _aliases;
        private string _catalogueName;
        /// <summary>
        /// The Defsrc fields repeat the properties of DefinitionSourceModel as plain strings rather
        /// than holding such an object, so nothing keeps the two in step.
        /// </summary>
        private string _defsrcDate;
        private string _defsrcDateType;
        private string _defsrcEdition;
        private string _defsrcOrganisationName;
        private string _defsrcRole;
        private string _defsrcOtherCitationDetails;
        /// <summary>
        /// The four InhRel fields are independent strings; setting one does not fill or check the
        /// others.
        /// </summary>
        private string _inhRelCode;
        private string _inhRelDescription;
        private string _inhRelUniqueInstance;
        private string _inhRelName;
        /// <summary>
        /// Category and subcategory are stored as codes only; nothing here checks that the
        /// subcategory belongs to the category.
        /// </summary>
        private string _categoryCode;
        private string _subCategoryCode;
        /// <summary>
        /// Starts as null, not an empty list, so callers must null-check before iterating or
        /// adding.
        /// </summary>
        private IList<AttributeModel> _attributes;

        public string FeatureCode
        {
            get { return _featureCode; }
            set { _featureCode = value; }
        }

        public string TypeName
        {
            get { return _typeName; }
            set { _typeName = value; }
        }

        public string Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        public bool? IsAbstract
        {
            get { return _isAbstract; }
            set { _isAbstract = value; }
        }

        public string Aliases
        {
            get { return _aliases; }
            set { _aliases = value; }
        }

        public string CatalogueName
        {
            get { return _catalogueName; }
            set { _catalogueName = value; }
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

        public string InhRelCode
        {
            get { return _inhRelCode; }
            set { _inhRelCode = value; }
        }

        public string InhRelDescription
        {
            get { return _inhRelDescription; }
            set { _inhRelDescription = value; }
        }

        public string InhRelUniqueInstance
        {
            get { return _inhRelUniqueInstance; }
            set { _inhRelUniqueInstance = value; }
        }

        public string InhRelName
        {
            get { return _inhRelName; }
            set { _inhRelName = value; }
        }

        public string CategoryCode
        {
            get { return _categoryCode; }
            set { _categoryCode = value; }
        }

        public string SubCategoryCode
        {
            get { return _subCategoryCode; }
            set { _subCategoryCode = value; }
        }

        /// <summary>
        /// The setter stores the caller's list reference and the getter returns that same list, so
        /// adding to it after assignment changes what this feature reports.
        /// </summary>
        public IList<AttributeModel> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
    }
}
