/*
 * Carries a feature catalogue retrieval result back to callers as a data contract: a state code, a
 * message, a record count and the catalogue list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Http.Types;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// DataContractSerializer writes only the members marked DataMember, under this XML namespace.
    /// </summary>
    [DataContract(Namespace = "http://schemas.geocatalogue.example/types")]
    public class FeatureCatalogueRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        [DataMember]
        public ArrayOfFeatureCatalogueModel FeatureCatalogues { get; set; }
    }
}
