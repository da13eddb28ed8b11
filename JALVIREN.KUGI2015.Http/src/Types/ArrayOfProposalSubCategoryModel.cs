/*
 * A List of ProposalSubCategoryModel marked as a collection data contract. With the data contract
 * serializer, each item is written under the element name ProposalSubCategoryModel.
 */
using System.Collections.Generic;
using JALVIREN.KUGI2015.Model.Mapping;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "ProposalSubCategoryModel")]
    public class ArrayOfProposalSubCategoryModel : List<ProposalSubCategoryModel>
    {
        public ArrayOfProposalSubCategoryModel() { }

        /// <summary>
        /// Copies an existing sequence into the list through the List base constructor.
        /// </summary>
        public ArrayOfProposalSubCategoryModel(IEnumerable<ProposalSubCategoryModel> collection) : base(collection) { }
    }
}
