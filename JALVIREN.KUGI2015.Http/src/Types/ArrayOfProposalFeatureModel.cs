/*
 * Wraps proposal feature models in a List that serializes each item as ProposalFeatureModel.
 * Callers can build one from any sequence through the second constructor.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{

    [CollectionDataContract(ItemName = "ProposalFeatureModel")]
    public class ArrayOfProposalFeatureModel : List<ProposalFeatureModel>
    {

        public ArrayOfProposalFeatureModel() : base()
        {
        }

        public ArrayOfProposalFeatureModel(IEnumerable<ProposalFeatureModel> collection) : base(collection)
        {
        }
    }
}
