/*
 * Reports the outcome of a category-proposal update as an integer State and a Message text.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.mapagency.example/types")]
    public class ProposalCategoryUpdateResponse
    {
        [DataMember]
        public int State { get; set; }
        [DataMember]
        public string Message { get; set; }
    }
}
