/*
 * Reply to a search: State and Message give the outcome, RecordCount a count, and SearchResults
 * the SearchResultModel rows from Model.Mapping.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = Constants.JALVIREN_NAMESPACE)]
    public class KugiSearchRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        [DataMember]
        public List<SearchResultModel> SearchResults { get; set; }
    }
}
