/*
 * Carries the fields for creating an institution as a serialized data contract. Unlike the update
 * types there is no Id member, because the record does not yet exist. IdInstitutionType selects
 * the institution type, and all other members are free-text strings for address, contact channels,
 * description and a contact person.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.mapagency.example/types")]
    public class InstitutionCreate
    {
        /// <summary>
        /// A string key, not a nested model, so the caller sends only the type's identifier.
        /// </summary>
        [DataMember]
        public string IdInstitutionType { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Address1 { get; set; }
        [DataMember]
        public string Address2 { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string PostalCode { get; set; }
        [DataMember]
        public string TelpHp { get; set; }
        [DataMember]
        public string Fax { get; set; }
        [DataMember]
        public string Website { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string ContactPerson { get; set; }
        [DataMember]
        public string ContactPersonRole { get; set; }
        [DataMember]
        public string ContactPersonTelp { get; set; }
    }
}
