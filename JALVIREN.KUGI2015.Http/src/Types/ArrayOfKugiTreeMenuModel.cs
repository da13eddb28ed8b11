/*
 * Collection wrapper that serializes a list of KugiTreeMenuModel items, naming each element
 * KugiTreeMenuModel, with an empty constructor and one that copies an existing sequence.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    /// <summary>
    /// Array of kugi tree menu model
    /// </summary>
    [CollectionDataContract(ItemName = "KugiTreeMenuModel")]
    public class ArrayOfKugiTreeMenuModel : List<KugiTreeMenuModel>
    {
        public ArrayOfKugiTreeMenuModel()
        {
        }

        public ArrayOfKugiTreeMenuModel(IEnumerable<KugiTreeMenuModel> collection) : base(collection)
        {
        }
    }
}
