/*
 * Response contract for an identity type update, holding only an integer status code and a message
 * string.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoagency.example/types")]
    public class IdentityTypeUpdateResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
