/*
 * Request body for updating a proposed feature. It holds the feature's id, its category and
 * subcategory ids and codes, its own code, label, description, type details, definition and
 * aliases, and the catalogue id. A definition-source citation is spread across the Defsrc fields,
 * and the proposal type, status and user id come last. All members are plain data-contract
 * properties with no checks of their own.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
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

        [DataMember]
        public string TypeName { get; set; }

        [DataMember]
        public string Definition { get; set; }

        /// <summary>
        /// Non-nullable, so a body that leaves it out arrives as false.
        /// </summary>
        [DataMember]
        public bool IsAbstract { get; set; }

        [DataMember]
        public string Aliases { get; set; }

        [DataMember]
        public string IdFeatureCatalogue { get; set; }

        /// <summary>
        /// The citation date is kept as a string, so this contract neither parses nor validates it.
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
        /// Proposal type and status are bare integers, and a body that leaves them out gives 0.
        /// </summary>
        [DataMember]
        public int ProposalType { get; set; }

        [DataMember]
        public int ProposalStatus { get; set; }

        [DataMember]
        public string IdUser { get; set; }
    }
}
