/*
 * Data contract for a paged institution query, carrying an institution id, a search field and
 * value pair, and the page number and page size under the shared types namespace.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Institution retrieve service
    /// </summary>
    [DataContract(Namespace = "http://schemas.agency.example/types")]
    public class InstitutionRetrieve
    {
        [DataMember]
        public string IdInstitution { get; set; }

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
