/*
 * Serializable lookup request for proposed features with a FeatureId, a subcategory Id and Code, a
 * SearchField and SearchValue pair, and CurrentPage and RecordPerPage paging. The field to search
 * is named by a string.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geocatalogue.example/types")]
    public class ProposalFeatureRetrieve
    {
        [DataMember]
        public string FeatureId { get; set; }

        [DataMember]
        public string SubCategoryId { get; set; }

        [DataMember]
        public string SubCategoryCode { get; set; }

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
