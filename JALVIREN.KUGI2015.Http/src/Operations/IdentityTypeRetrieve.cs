/*
 * Data contract for a paged identity type query, naming one identity type id, a search field and
 * value pair, and the page number and page size.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Identity type retrieve service
    /// </summary>
    [DataContract(Namespace = "http://schemas.agency.example/types")]
    public class IdentityTypeRetrieve
    {
        [DataMember]
        public string IdIdentityType { get; set; }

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
