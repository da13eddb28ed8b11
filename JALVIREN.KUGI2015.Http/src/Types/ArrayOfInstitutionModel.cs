/*
 * Collection wrapper that serializes a list of InstitutionModel items, naming each element
 * InstitutionModel, with an empty constructor and one that copies an existing sequence.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Types
{
    /// <summary>
    /// Array of institution model
    /// </summary>
    [CollectionDataContract(ItemName = "InstitutionModel")]
    public class ArrayOfInstitutionModel : List<InstitutionModel>
    {
        public ArrayOfInstitutionModel()
        {
        }

        public ArrayOfInstitutionModel(IEnumerable<InstitutionModel> collection) : base(collection)
        {
        }
    }
}
