/*
 * Reply to a definition-source delete, reporting the outcome as an integer State and a text
 * Message.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class DefinitionSourceDeleteResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
