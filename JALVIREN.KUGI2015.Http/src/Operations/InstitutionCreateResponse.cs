/*
 * Data contract response for an institution create, carrying an integer State and a text Message.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.kugi.example/types")]
    public class InstitutionCreateResponse
    {
        [DataMember]
        public int State { get; set; }
        [DataMember]
        public string Message { get; set; }
    }
}
