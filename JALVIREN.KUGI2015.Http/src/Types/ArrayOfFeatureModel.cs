/*
 * A List of FeatureModel whose serialized elements are named FeatureModel. The sequence
 * constructor lets callers wrap a projection in a single step.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "FeatureModel")]
    public class ArrayOfFeatureModel : List<FeatureModel>
    {

        public ArrayOfFeatureModel() : base()
        {
        }

        public ArrayOfFeatureModel(IEnumerable<FeatureModel> collection) : base(collection)
        {
        }
    }
}
