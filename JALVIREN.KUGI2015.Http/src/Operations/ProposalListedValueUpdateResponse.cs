/*
 * Reply for a proposal listed value update, carrying an integer State and a Message text under the
 * shared types namespace.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Proposal listed value update response
    /// </summary>
    [DataContract(Namespace = "http://schemas.agency.example/types")]
    public class ProposalListedValueUpdateResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
