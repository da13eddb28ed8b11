/*
 * Response contract for a category retrieval: an integer status, a message, a separate record
 * count, and the list of category models, all serialized under the shared types namespace.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoagency.example/types")]
    public class CategoryRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        [DataMember]
        public List<CategoryModel> Categories { get; set; }
    }
}
