using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Request to update a proposed feature; FeatureId picks the proposal and the other fields
    /// carry the new values.
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/types")]
    public class ProposalFeatureUpdate
    {
        [DataMember]
        public string FeatureId { get; set; }

        [DataMember]
        public string CategoryId { get; set; }

        [DataMember]
        public string CategoryCode { get; set; }

        [DataMember]
        public string CategoryName { get; set; }

        [DataMember]
        public string SubCategoryId { get; set; }

        [DataMember]
        public string SubCategoryCode { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string DefinitionSource { get; set; }

        [DataMember]
        public string InstanceType { get; set; }
    }
}
