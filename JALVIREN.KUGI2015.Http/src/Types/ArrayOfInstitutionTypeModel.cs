/*
 * A serializable list of InstitutionTypeModel items, each written under the element name
 * InstitutionTypeModel.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "InstitutionTypeModel")]
    public class ArrayOfInstitutionTypeModel : List<InstitutionTypeModel>
    {
        public ArrayOfInstitutionTypeModel()
        {
        }

        /// <summary>
        /// Copies the given items, in order, into the new list.
        /// </summary>
        public ArrayOfInstitutionTypeModel(IEnumerable<InstitutionTypeModel> collection)
            : base(collection)
        {
        }
    } 
}
