/*
 * Request data for proposing a new subcategory under a category. ProposalSubCategoryCreateService
 * passes every field, in declared order, to IReferenceService.ProposalSubCategoryCreate. It
 * carries the type name, definition, abstract flag and aliases, the feature catalogue id, the
 * citation of the definition source, integer codes for proposal type and status, and the proposing
 * user's id.
 */
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.catalogue.example/types")]
    public class ProposalSubCategoryCreate
    {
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
        /// The definition source date travels as text, and this type checks no format.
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

        [DataMember]
        public int ProposalType { get; set; }

        [DataMember]
        public int ProposalStatus { get; set; }

        [DataMember]
        public string IdUser { get; set; }
    }
}
