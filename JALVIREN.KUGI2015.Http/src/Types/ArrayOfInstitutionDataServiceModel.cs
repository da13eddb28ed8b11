/*
 * A List of InstitutionDataServiceModel whose data-contract serialization names each element
 * InstitutionDataServiceModel. The parameterless constructor gives an empty list, and the other
 * copies an existing sequence.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    [CollectionDataContract(ItemName = "InstitutionDataServiceModel")]
    public class ArrayOfInstitutionDataServiceModel : List<InstitutionDataServiceModel>
    {
        public ArrayOfInstitutionDataServiceModel()
        {
        }

        public ArrayOfInstitutionDataServiceModel(IEnumerable<InstitutionDataServiceModel> collection) : base(collection) { }
    }
}
