/*
 * Reply to a subcategory retrieve. State and Message give the outcome, RecordCount gives a total,
 * and SubCategories holds the SubCategoryModel items as a plain List.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class SubCategoryRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        [DataMember]
        public List<SubCategoryModel> SubCategories { get; set; }
    }
}
