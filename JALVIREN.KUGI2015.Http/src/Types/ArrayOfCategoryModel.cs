/*
 * A List of CategoryModel whose data-contract serialization names each element CategoryModel, and
 * the second constructor copies an existing sequence into the new list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "CategoryModel")]
    public class ArrayOfCategoryModel : List<CategoryModel>
    {
        public ArrayOfCategoryModel()
        {
        }

        public ArrayOfCategoryModel(IEnumerable<CategoryModel> collection) : base(collection) { }
    }
}
