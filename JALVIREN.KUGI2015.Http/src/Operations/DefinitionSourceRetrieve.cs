/*
 * Data contract for a paged definition-source query, carrying an Id, a search field and value
 * pair, and the page settings.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Definition source retrieve service
    /// </summary>
    [DataContract(Namespace = "http://schemas.agency.example/types")]
    public class DefinitionSourceRetrieve
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string SearchField { get; set; }

        [DataMember]
        public string SearchValue { get; set; }

        /// <summary>
        /// These are plain ints, so a page number or page size left out of the request arrives as
        /// 0.
        /// </summary>
        [DataMember]
        public int CurrentPage { get; set; }

        [DataMember]
        public int RecordPerPage { get; set; }
    }
}
