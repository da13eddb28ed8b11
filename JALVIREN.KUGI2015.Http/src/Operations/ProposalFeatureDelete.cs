/*
 * Request naming the single proposal feature to delete by its FeatureId string.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Proposal feature delete service
    /// </summary>
    [DataContract(Namespace = "http://schemas.agency.example/types")]
    public class ProposalFeatureDelete
    {
        [DataMember]
        public string FeatureId { get; set; }
    }
}
