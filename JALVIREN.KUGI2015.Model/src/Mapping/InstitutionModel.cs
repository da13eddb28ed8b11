/*
 * Carries an institution's details as flat strings: its type, address, phone, fax, website, email,
 * a description and one contact person with role and phone; it has no behaviour or checks.
 */
namespace JALVIREN.KUGI2015.Model.Mapping
{
    /// <summary>
    /// Institution with its type description and contact person.
    /// </summary>
    public class InstitutionModel
    {
        #region Public Properties

        public string IdInstitution { get; set; }

        /// <summary>
        /// Both the type's id and its description are carried; nothing here keeps them in step.
        /// </summary>
        public string IdInstitutionType { get; set; }

        public string InstitutionTypeDescription { get; set; }

        public string Name { get; set; }

        public string Address1 { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string PostalCode { get; set; }

        public string TelpHp { get; set; }

        public string Fax { get; set; }

        public string Website { get; set; }

        public string Email { get; set; }

        public string Description { get; set; }

        public string ContactPerson { get; set; }

        public string ContactPersonRole { get; set; }

        public string ContactPersonTelp { get; set; }

        #endregion
    }
}
