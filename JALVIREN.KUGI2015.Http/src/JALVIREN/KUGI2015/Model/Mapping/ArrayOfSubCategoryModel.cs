/*
 * A serializable list of SubCategoryModel items, each written under the element name
 * SubCategoryModel.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    [CollectionDataContract(ItemName = "SubCategoryModel")]
    public class ArrayOfSubCategoryModel : List<SubCategoryModel>
    {
        public ArrayOfSubCategoryModel()
        {
        }

        /// <summary>
        /// Copies the given items, in order, into the new list.
        /// </summary>
        public ArrayOfSubCategoryModel(IEnumerable<SubCategoryModel> collection)
            : base(collection)
        {
        }
    }
} 
