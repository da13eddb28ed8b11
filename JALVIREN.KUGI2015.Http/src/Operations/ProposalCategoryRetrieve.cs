/*
 * Request read by ProposalCategoryRetrieveService, where Id, SearchField and SearchValue drive
 * both the record count and the page query, while CurrentPage and RecordPerPage apply only to the
 * page.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Proposal category retrieve service
    /// </summary>
    [DataContract(Namespace = "http://schemas.agency.example/types")]
    public class ProposalCategoryRetrieve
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
