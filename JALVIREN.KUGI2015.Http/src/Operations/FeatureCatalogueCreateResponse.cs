/*
 * Reply to a feature-catalogue create: State and Message give the outcome, and FeatureCatalogue
 * carries the model from the mapping layer.
 */
using System.Runtime.Serialization;

using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class FeatureCatalogueCreateResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public FeatureCatalogueModel FeatureCatalogue { get; set; }
    }
}
