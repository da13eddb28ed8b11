/*
 * Request contract for updating a proposed subcategory, carrying its own id, its parent category
 * by id and code, descriptive fields, the feature catalogue id, definition source citation
 * strings, and proposal type, status and user.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoagency.example/types")]
    public class ProposalSubCategoryUpdate
    {
        /// <summary>
        /// SubCategoryId names the record being updated; the remaining members hold its new values.
        /// </summary>
        [DataMember]
        public string SubCategoryId { get; set; }

        [DataMember]
        public string CategoryId { get; set; }

        [DataMember]
        public string CategoryCode { get; set; }

        [DataMember]
        public string TypeName { get; set; }

        [DataMember]
        public string Definition { get; set; }

        [DataMember]
        public bool IsAbstract { get; set; }

        [DataMember]
        public string Aliases { get; set; }

        [DataMember]
        public string IdFeatureCatalogue { get; set; }

        /// <summary>
        /// Citation fields of the definition source, all kept as strings, including the date and
        /// its type.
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
        /// Proposal type and status are sent as raw integers.
        /// </summary>
        [DataMember]
        public int ProposalType { get; set; }

        [DataMember]
        public int ProposalStatus { get; set; }

        [DataMember]
        public string IdUser { get; set; }
    }
}
