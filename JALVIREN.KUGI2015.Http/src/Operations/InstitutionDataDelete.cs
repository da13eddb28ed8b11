/*
 * Request data that names, by id, one institution data record to delete.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.catalogue.example/types")]
    public class InstitutionDataDelete
    {
        [DataMember]
        public string IdInstitutionData { get; set; }
    }
}
