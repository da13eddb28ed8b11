/*
 * Delete request contract for a proposal category, identified by a string CategoryId alone.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoportal.example/types")]
    public class ProposalCategoryDelete
    {
        [DataMember]
        public string CategoryId { get; set; }
    }
}
