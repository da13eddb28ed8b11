/*
 * Data contract holding an institution's identifier, its type identifier, and its name, address,
 * contact and description fields. Every member is a string, so this contract puts no numeric or
 * format check on any of them.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.kugi.example/types")]
    public class InstitutionUpdate
    {
        /// <summary>
        /// The identifiers are carried as text, so deserialization succeeds whatever their content.
        /// </summary>
        [DataMember]
        public string IdInstitution { get; set; }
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
        /// <summary>
        /// TelpHp is a plain string like the other contact fields; it has no format of its own.
        /// </summary>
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
