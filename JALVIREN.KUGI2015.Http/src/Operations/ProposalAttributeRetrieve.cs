/*
 * Request contract for querying proposal attributes, with AttributeId, FeatureId and FeatureCode
 * filters, a SearchField and SearchValue pair, and CurrentPage and RecordPerPage paging values.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class ProposalAttributeRetrieve
    {
        [DataMember]
        public string AttributeId { get; set; }

        [DataMember]
        public string FeatureId { get; set; }

        [DataMember]
        public string FeatureCode { get; set; }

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
