/*
 * Behaves as a List of AttributeModel while serializing each element under the name
 * AttributeModel. The second constructor copies any sequence, such as a LINQ projection.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "AttributeModel")]
    public class ArrayOfAttributeModel : List<AttributeModel>
    {

        public ArrayOfAttributeModel() : base()
        {
        }

        public ArrayOfAttributeModel(IEnumerable<AttributeModel> collection) : base(collection)
        {
        }
    }
}
