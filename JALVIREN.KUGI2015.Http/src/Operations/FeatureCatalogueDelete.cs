/*
 * Request contract holding only the string Id of the feature catalogue to delete.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoagency.example/types")]
    public class FeatureCatalogueDelete
    {
        [DataMember]
        public string Id { get; set; }
    }
}
