/*
 * A list of institution data models that serializes each element under the name
 * InstitutionDataModel. The second constructor copies items from any sequence, and a null sequence
 * makes the List base constructor throw.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "InstitutionDataModel")]
    public class ArrayOfInstitutionDataModel : List<InstitutionDataModel>
    {
        public ArrayOfInstitutionDataModel()
        {
        }

        public ArrayOfInstitutionDataModel(IEnumerable<InstitutionDataModel> collection)
            : base(collection)
        {
        }
    }
}
