/*
 * Serializable search request with a numeric SearchType, a SearchValue text, and the CurrentPage
 * and RecordPerPage paging pair; integers left out of the payload stay 0.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geocatalogue.example/types")]
    public class KugiSearchRetrieve
    {
        [DataMember]
        public int SearchType { get; set; }

        [DataMember]
        public string SearchValue { get; set; }

        [DataMember]
        public int CurrentPage { get; set; }

        [DataMember]
        public int RecordPerPage { get; set; }
    }
}
