/*
 * A List of UserModel whose serialized items each use the element name UserModel. It has an empty
 * constructor and a copying one that fills the list from any sequence.
 */
using System.Collections.Generic;
using JALVIREN.KUGI2015.Model.Mapping;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "UserModel")]
    public class ArrayOfUserModel : List<UserModel>
    {
        public ArrayOfUserModel() { }

        public ArrayOfUserModel(IEnumerable<UserModel> collection) : base(collection) { }
    }
}
