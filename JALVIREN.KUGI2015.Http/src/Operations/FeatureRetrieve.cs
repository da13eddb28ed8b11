/*
 * Data contract for a feature retrieval request. It carries category, subcategory and feature
 * codes, a search field and value pair, and the integers CurrentPage and RecordPerPage; every
 * property is a DataMember, so each one is written into the serialized message.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoportal.example/types")]
    public class FeatureRetrieve
    {
        [DataMember]
        public string CategoryCode { get; set; }

        [DataMember]
        public string SubCategoryCode { get; set; }

        [DataMember]
        public string FeatureCode { get; set; }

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
