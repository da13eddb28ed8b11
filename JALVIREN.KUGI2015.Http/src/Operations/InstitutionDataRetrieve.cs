/*
 * Data contract for a paged institution data query; besides the search field and value and the
 * page settings, it carries two id strings and a free Keyword, each of which may be left unset.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Institution data retrieve service
    /// </summary>
    [DataContract(Namespace = "http://schemas.agency.example/types")]
    public class InstitutionDataRetrieve
    {
        [DataMember]
        public string IdInstitutionData { get; set; }

        [DataMember]
        public string IdInstitution { get; set; }

        [DataMember]
        public string Keyword { get; set; }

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
