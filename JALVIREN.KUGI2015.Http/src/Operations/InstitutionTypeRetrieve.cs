/*
 * Request contract for querying institution types, carrying an IdInstitutionType, a SearchField
 * and SearchValue pair, and CurrentPage and RecordPerPage paging values.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class InstitutionTypeRetrieve
    {
        [DataMember]
        public string IdInstitutionType { get; set; }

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
