/*
 * A List of FeatureCatalogueModel whose data-contract serialization names each element
 * FeatureCatalogueModel, and the second constructor copies an existing sequence into the new list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "FeatureCatalogueModel")]
    public class ArrayOfFeatureCatalogueModel : List<FeatureCatalogueModel>
    {
        public ArrayOfFeatureCatalogueModel()
        {
        }

        public ArrayOfFeatureCatalogueModel(IEnumerable<FeatureCatalogueModel> collection) : base(collection) { }
    }
}
