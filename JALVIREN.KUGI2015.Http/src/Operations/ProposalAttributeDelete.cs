/*
 * Request contract that names the proposal attribute to delete by its string AttributeId.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.kugi.example/types")]
    public class ProposalAttributeDelete
    {
        [DataMember]
        public string AttributeId { get; set; }
    }
}
