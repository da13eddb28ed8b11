/*
 * Request contract for attribute lookups: the category, subcategory and feature codes and
 * AttributeId give the scope, SearchField and SearchValue add a field filter, and CurrentPage with
 * RecordPerPage choose one page of results.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = Constants.JALVIREN_NAMESPACE)]
    public class AttributeRetrieve
    {
        [DataMember]
        public string CategoryCode { get; set; }

        [DataMember]
        public string SubCategoryCode { get; set; }

        [DataMember]
        public string FeatureCode { get; set; }

        [DataMember]
        public string AttributeId { get; set; }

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
