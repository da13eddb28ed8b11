/*
 * Carries one set of citation fields (date, date type, edition, organisation, role, other details)
 * plus a link to a FeatureCatalogueModel. Each property only stores and returns its backing field
 * with no checks, so unset strings read as null.
 */
namespace JALVIREN.KUGI2015.Model.Mapping
{
    /// <summary>
    /// Kelas untuk menampung atau memetakan entitas DefinitionSource
    /// </summary>
    public class DefinitionSourceModel
    {
        private string _id;
        /// <summary>
        /// Date is kept as a string, not a DateTime, so no parsing or format check happens here;
        /// whatever text is assigned comes back unchanged.
        /// </summary>
        private string _date;
        private string _dateType;
        private string _edition;
        private string _organisationName;
        private string _role;
        private string _otherCitationDetails;
        /// <summary>
        /// Holds a reference to the catalogue object itself, so changes made through either
        /// reference are visible through the other.
        /// </summary>
        private FeatureCatalogueModel _featureCatalog;

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string DateType
        {
            get { return _dateType; }
            set { _dateType = value; }
        }

        public string Edition
        {
            get { return _edition; }
            set { _edition = value; }
        }

        public string OrganisationName
        {
            get { return _organisationName; }
            set { _organisationName = value; }
        }

        public string Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public string OtherCitationDetails
        {
            get { return _otherCitationDetails; }
            set { _otherCitationDetails = value; }
        }

        public FeatureCatalogueModel FeatureCatalog
        {
            get { return _featureCatalog; }
            set { _featureCatalog = value; }
        }
    }
}
