/*
 * Request contract for proposing a listed value. It locates the target through category,
 * subcategory, feature and attribute, each given both as an id and as a code, then carries the
 * value's label, definition and definition source fields, two integer proposal fields and a user
 * id.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.kugi.example/types")]
    public class ProposalListedValueCreate
    {
        [DataMember]
        public string CategoryId { get; set; }
        [DataMember]
        public string CategoryCode { get; set; }
        [DataMember]
        public string SubCategoryId { get; set; }
        [DataMember]
        public string SubCategoryCode { get; set; }
        [DataMember]
        public string FeatureId { get; set; }
        [DataMember]
        public string FeatureCode { get; set; }
        [DataMember]
        public string AttributeId { get; set; }
        [DataMember]
        public string AttributeCode { get; set; }
        [DataMember]
        public string Label { get; set; }
        [DataMember]
        public string Definition { get; set; }
        /// <summary>
        /// DefsrcDate is text rather than a DateTime, so no date parsing happens while the request
        /// is deserialized.
        /// </summary>
        [DataMember]
        public string DefsrcDate { get; set; }
        [DataMember]
        public string DefsrcDateType { get; set; }
        [DataMember]
        public string DefsrcEdition { get; set; }
        [DataMember]
        public string DefsrcOrganisationName { get; set; }
        [DataMember]
        public string DefsrcRole { get; set; }
        [DataMember]
        public string DefsrcOtherCitationDetails { get; set; }
        /// <summary>
        /// ProposalType and ProposalStatus are plain integers; this contract ties them to no enum
        /// and puts no range on them.
        /// </summary>
        [DataMember]
        public int ProposalType { get; set; }
        [DataMember]
        public int ProposalStatus { get; set; }
        [DataMember]
        public string IdUser { get; set; }
    }
}
