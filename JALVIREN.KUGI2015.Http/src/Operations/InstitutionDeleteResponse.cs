/*
 * Response contract for an institution delete, holding only an integer State and a text Message,
 * with no payload.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoportal.example/types")]
    public class InstitutionDeleteResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
