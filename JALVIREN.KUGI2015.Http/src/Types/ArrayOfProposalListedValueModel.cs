/*
 * List of ProposalListedValueModel whose CollectionDataContract names each serialized element
 * ProposalListedValueModel. The constructors create an empty list or copy an existing sequence.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "ProposalListedValueModel")]
    public class ArrayOfProposalListedValueModel : List<ProposalListedValueModel>
    {
        public ArrayOfProposalListedValueModel()
        { }

        public ArrayOfProposalListedValueModel(IEnumerable<ProposalListedValueModel> collection)
            : base(collection)
        { }
    }
}
