/*
 * Serializable list of IdentityTypeModel items. CollectionDataContract names each element
 * IdentityTypeModel, and the second constructor copies an existing sequence into the list.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "IdentityTypeModel")]
    public class ArrayOfIdentityTypeModel : List<IdentityTypeModel>
    {
        public ArrayOfIdentityTypeModel()
        { }

        public ArrayOfIdentityTypeModel(IEnumerable<IdentityTypeModel> collection)
            : base(collection)
        { }
    }
}
