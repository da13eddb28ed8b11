/*
 * Delete request naming the proposal subcategory to remove by its SubCategoryId.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = Constants.JALVIREN_NAMESPACE)]
    public class ProposalSubCategoryDelete
    {
        [DataMember]
        public string SubCategoryId { get; set; }
    }
}
