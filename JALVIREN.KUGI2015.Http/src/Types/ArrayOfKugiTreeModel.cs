/*
 * Collection wrapper for KugiTreeModel items with the element name KugiTreeModel;
 * KugiTreeRetrieveService uses the empty constructor for a no-data reply and the copying one for
 * projected rows.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    /// <summary>
    /// Array of kugi tree model
    /// </summary>
    [CollectionDataContract(ItemName = "KugiTreeModel")]
    public class ArrayOfKugiTreeModel : List<KugiTreeModel>
    {
        public ArrayOfKugiTreeModel()
        {
        }

        public ArrayOfKugiTreeModel(IEnumerable<KugiTreeModel> collection) : base(collection)
        {
        }
    }
}
