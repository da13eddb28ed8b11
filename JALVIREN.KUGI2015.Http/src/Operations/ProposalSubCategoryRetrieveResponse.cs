/*
 * Response contract for retrieving proposal subcategories: an integer status, a message, a record
 * count, and the list of proposal subcategory models.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoagency.example/types")]
    public class ProposalSubCategoryRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        [DataMember]
        public List<ProposalSubCategoryModel> ProposalSubCategories { get; set; }
    }
}
