/*
 * Carries a proposed feature with the id and code of its parent category and subcategory, its
 * definition fields, and the same proposal metadata as the category proposal.
 */
using System;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class ProposalFeatureModel
    {
        #region Public Properties

        public string FeatureId { get; set; }

        /// <summary>
        /// Both the id and the code of each parent are stored, and nothing here checks that they
        /// refer to the same record.
        /// </summary>
        public string CategoryId { get; set; }

        public string CategoryCode { get; set; }

        public string SubCategoryId { get; set; }

        public string SubCategoryCode { get; set; }

        public string Name { get; set; }

        public string TypeName { get; set; }

        public string Definition { get; set; }

        public bool? IsAbstract { get; set; }

        public string Aliases { get; set; }

        public string DefsrcDate { get; set; }

        public string DefsrcDateType { get; set; }

        public string DefsrcEdition { get; set; }

        public string DefsrcOrganisationName { get; set; }

        public string DefsrcRole { get; set; }

        public string DefsrcOtherCitationDetails { get; set; }

        public int ProposalType { get; set; }

        public string ProposalTypeDescription { get; set; }

        public int ProposalStatus { get; set; }

        public string ProposalStatusDescription { get; set; }

        /// <summary>
        /// As a non-nullable DateTime it defaults to DateTime.MinValue when never set, unlike the
        /// string DefsrcDate.
        /// </summary>
        public DateTime ProposalDate { get; set; }

        public string IdUser { get; set; }

        public string UserFullname { get; set; }

        public string IdInstitution { get; set; }

        public string InstitutionName { get; set; }

        public string OtherInstitution { get; set; }

        #endregion
    }
}
