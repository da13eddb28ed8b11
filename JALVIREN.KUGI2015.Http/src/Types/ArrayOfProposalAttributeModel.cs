/*
 * Serializes as a collection whose items are named ProposalAttributeModel while keeping all List
 * behaviour. The second constructor copies an existing sequence of attribute proposals.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{

    [CollectionDataContract(ItemName = "ProposalAttributeModel")]
    public class ArrayOfProposalAttributeModel : List<ProposalAttributeModel>
    {

        public ArrayOfProposalAttributeModel() : base()
        {
        }

        public ArrayOfProposalAttributeModel(IEnumerable<ProposalAttributeModel> collection) : base(collection)
        {
        }
    }
}
