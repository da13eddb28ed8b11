/*
 * Serializable list of listed value models; the collection contract names each element
 * ListedValueModel when serialized.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "ListedValueModel")]
    public class ArrayOfListedValueModel : List<ListedValueModel>
    {
        public ArrayOfListedValueModel()
            : base()
        { }

        /// <summary>
        /// Copies the items of an existing sequence into a new list.
        /// </summary>
        public ArrayOfListedValueModel(IEnumerable<ListedValueModel> collection)
            : base(collection)
        { }
    }
}
