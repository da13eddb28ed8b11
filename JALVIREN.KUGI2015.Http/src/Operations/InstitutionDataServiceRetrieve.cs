/*
 * Query parameters for retrieving institution data services: two ids to narrow the result, a field
 * name and a value to search on, and a page number with a page size, all serialized as a data
 * contract.
 */
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.catalogue.example/types")]
    public class InstitutionDataServiceRetrieve
    {
        [DataMember]
        public string IdInstitutionDataService { get; set; }

        [DataMember]
        public string IdInstitutionData { get; set; }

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
