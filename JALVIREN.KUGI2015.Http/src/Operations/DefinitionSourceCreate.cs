/*
 * Request contract for creating a definition source entry, with its citation fields carried as
 * strings and IdFeatureCatalog linking it to a feature catalogue record.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class DefinitionSourceCreate
    {
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// Date is a plain string, so this contract enforces no date format; DateType travels
        /// beside it as separate text.
        /// </summary>
        [DataMember]
        public string Date { get; set; }

        [DataMember]
        public string DateType { get; set; }

        [DataMember]
        public string Edition { get; set; }

        [DataMember]
        public string OrganisationName { get; set; }

        [DataMember]
        public string Role { get; set; }

        [DataMember]
        public string OtherCitationDetails { get; set; }

        [DataMember]
        public string IdFeatureCatalog { get; set; }
    }
}
