/*
 * A List of ProposalCategoryModel whose serialized items are named ProposalCategoryModel. The
 * sequence constructor copies elements, such as a projected query result, into a new list.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "ProposalCategoryModel")]
    public class ArrayOfProposalCategoryModel : List<ProposalCategoryModel>
    {

        public ArrayOfProposalCategoryModel() : base()
        {
        }

        public ArrayOfProposalCategoryModel(IEnumerable<ProposalCategoryModel> collection) : base(collection)
        {
        }
    }
}
