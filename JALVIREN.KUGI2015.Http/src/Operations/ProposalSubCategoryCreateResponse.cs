/*
 * Reply to a subcategory proposal: State is 0 once the call has run or -1 on failure, and Message
 * carries any text.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.catalogue.example/types")]
    public class ProposalSubCategoryCreateResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
