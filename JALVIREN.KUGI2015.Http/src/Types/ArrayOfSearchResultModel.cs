/*
 * Serializable list of SearchResultModel items. CollectionDataContract names each element
 * SearchResultModel, and the second constructor copies an existing sequence into the list.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "SearchResultModel")]
    public class ArrayOfSearchResultModel : List<SearchResultModel>
    {
        public ArrayOfSearchResultModel()
        { }

        public ArrayOfSearchResultModel(IEnumerable<SearchResultModel> collection)
            : base(collection)
        { }
    }
}
