/*
 * Response contract for an institution data delete, holding only an integer status code and a
 * message string.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoagency.example/types")]
    public class InstitutionDataDeleteResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
