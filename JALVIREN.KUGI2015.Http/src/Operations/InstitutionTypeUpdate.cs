/*
 * Request data naming an institution type by id and carrying its new description, serialized as a
 * data contract.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.catalogue.example/types")]
    public class InstitutionTypeUpdate
    {
        [DataMember]
        public string IdInstitutionType { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
