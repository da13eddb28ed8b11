/*
 * Carries a proposed listed value together with the id and code of each ancestor level (category,
 * subcategory, feature and attribute), plus its label, definition fields and the shared proposal
 * metadata, as plain settable properties.
 */
using System;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class ProposalListedValueModel
    {
        #region Public Properties

        public string ListedValueId { get; set; }

        public string CategoryId { get; set; }

        public string CategoryCode { get; set; }

        public string SubCategoryId { get; set; }

        public string SubCategoryCode { get; set; }

        public string FeatureId { get; set; }

        public string FeatureCode { get; set; }

        /// <summary>
        /// Each ancestor level is stored as an id and code pair, with no cross-check between them.
        /// </summary>
        public string AttributeId { get; set; }

        public string AttributeCode { get; set; }

        public string Label { get; set; }

        public string Definition { get; set; }

        public string DefsrcDate { get; set; }

        public string DefsrcDateType { get; set; }

        public string DefsrcEdition { get; set; }

        public string DefsrcOrganisationName { get; set; }

        public string DefsrcRole { get; set; }

        public string DefsrcOtherCitationDetails { get; set; }

        /// <summary>
        /// ProposalType and ProposalStatus are raw ints, and their descriptions are held separately
        /// rather than derived from them here.
        /// </summary>
        public int ProposalType { get; set; }

        public string ProposalTypeDescription { get; set; }

        public int ProposalStatus { get; set; }

        public string ProposalStatusDescription { get; set; }

        public DateTime ProposalDate { get; set; }

        public string IdUser { get; set; }

        public string UserFullname { get; set; }

        public string IdInstitution { get; set; }

        public string InstitutionName { get; set; }

        public string OtherInstitution { get; set; }

        #endregion
    }
}
