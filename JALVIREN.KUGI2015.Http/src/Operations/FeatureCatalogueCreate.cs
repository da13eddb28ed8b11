/*
 * Request body with the fields for creating a feature catalogue: an identifier, scope, field of
 * application and version details, then one contact's name, organisation, phone numbers, postal
 * address, e-mail, role and functional language. Every property is a data-contract member, so each
 * one is read from and written to the wire under its own name, and none of them is checked here.
 */
using System;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class FeatureCatalogueCreate
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Scope { get; set; }

        [DataMember]
        public string FieldApplication { get; set; }

        [DataMember]
        public string VersionNumber { get; set; }

        /// <summary>
        /// Nullable, so a request can leave the version date out and it stays null rather than
        /// becoming DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? VersionDate { get; set; }

        [DataMember]
        public string IndividualName { get; set; }

        [DataMember]
        public string OrganisationName { get; set; }

        [DataMember]
        public string PhoneVoice { get; set; }

        [DataMember]
        public string PhoneFacsimile { get; set; }

        [DataMember]
        public string DeliveryPoint { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string AdministrativeArea { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string ElectronicMailAddress { get; set; }

        [DataMember]
        public string Role { get; set; }

        [DataMember]
        public string FunctionalLanguage { get; set; }
    }
}
