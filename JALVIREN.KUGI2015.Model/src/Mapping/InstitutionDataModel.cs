/*
 * Carries one institution data record as settable strings: its own id, the owning institution's
 * id, name, keyword and descriptive text, and the address and contact details. Nothing here
 * validates or formats these values.
 */
using System;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class InstitutionDataModel
    {
        public String IdInstitutionData { get; set; }
        /// <summary>
        /// Separate from IdInstitutionData, and nothing here links or checks the two ids.
        /// </summary>
        public String IdInstitution { get; set; }
        public String InstitutionName { get; set; }
        public String Keyword { get; set; }
        /// <summary>
        /// A plain string; any structure inside it is left to the code that writes and reads it.
        /// </summary>
        public String Metadata { get; set; }
        public String Description { get; set; }
        public String InstitutionAddress1 { get; set; }
        public String InstitutionAddress2 { get; set; }
        public String InstitutionCity { get; set; }
        public String InstitutionPostalCode { get; set; }
        public String InstitutionTelpHp { get; set; }
        public String InstitutionFax { get; set; }
        public String InstitutionWebsite { get; set; }
        public String InstitutionEmail { get; set; }
        public String InstitutionDescription { get; set; }
        public String InstitutionContactPerson { get; set; }
        public String InstitutionContactPersonRole { get; set; }
        public String InstitutionContactPersonTelp { get; set; }
    }
}
