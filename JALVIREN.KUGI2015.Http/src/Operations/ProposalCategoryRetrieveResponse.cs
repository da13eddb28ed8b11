/*
 * Response contract for retrieving proposal categories: an integer status, a message, a record
 * count kept apart from the list, and the list of proposal category models.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoagency.example/types")]
    public class ProposalCategoryRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        [DataMember]
        public List<ProposalCategoryModel> ProposalCategories { get; set; }
    }
}
