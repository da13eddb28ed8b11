/*
 * Request contract for feature catalogue lookups: Id, SearchField and SearchValue carry the
 * criteria, while CurrentPage and RecordPerPage pick the page of results to return.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = Constants.JALVIREN_NAMESPACE)]
    public class FeatureCatalogueRetrieve
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string SearchField { get; set; }

        [DataMember]
        public string SearchValue { get; set; }

        [DataMember]
        public int CurrentPage { get; set; }

        [DataMember]
        public int RecordPerPage { get; set; }
    }
}
