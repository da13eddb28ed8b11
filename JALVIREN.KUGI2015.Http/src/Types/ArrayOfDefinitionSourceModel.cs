/*
 * List of DefinitionSourceModel whose serialized form names each element DefinitionSourceModel. It
 * has an empty constructor and one that copies the items of an existing sequence.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "DefinitionSourceModel")]
    public class ArrayOfDefinitionSourceModel : List<DefinitionSourceModel>
    {
        public ArrayOfDefinitionSourceModel()
            : base()
        { }

        public ArrayOfDefinitionSourceModel(IEnumerable<DefinitionSourceModel> collection)
            : base(collection)
        { }
    }
}
