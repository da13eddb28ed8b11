/*
 * Request contract describing a proposed feature: the parent category and subcategory given by
 * both id and code, the type name, definition, abstract flag and aliases, the owning feature
 * catalogue, citation details of a definition source, proposal type and status codes, and the
 * proposing user.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoagency.example/types")]
    public class ProposalFeatureCreate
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
        public string TypeName { get; set; }

        [DataMember]
        public string Definition { get; set; }

        [DataMember]
        public bool IsAbstract { get; set; }

        /// <summary>
        /// Aliases travel as one string rather than a list.
        /// </summary>
        [DataMember]
        public string Aliases { get; set; }

        [DataMember]
        public string IdFeatureCatalogue { get; set; }

        /// <summary>
        /// The Defsrc members carry the definition source citation as flat strings, so even the
        /// date arrives as text and any parsing happens elsewhere.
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
        /// ProposalType and ProposalStatus are plain integers with no enum attached in this
        /// contract.
        /// </summary>
        [DataMember]
        public int ProposalType { get; set; }

        [DataMember]
        public int ProposalStatus { get; set; }

        [DataMember]
        public string IdUser { get; set; }
    }
}
