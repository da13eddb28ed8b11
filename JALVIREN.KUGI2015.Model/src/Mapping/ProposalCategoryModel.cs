/*
 * Carries a proposed category as flat settable properties: its definition fields alongside
 * proposal type, status, date, proposing user and institution, each id paired with a readable
 * name. Nothing here links or checks these values.
 */
using System;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class ProposalCategoryModel
    {
        #region Public Properties

        public string CategoryId { get; set; }

        public string Name { get; set; }

        public string TypeName { get; set; }

        public string Definition { get; set; }

        /// <summary>
        /// Nullable, so null stands apart from false as an unset state.
        /// </summary>
        public bool? IsAbstract { get; set; }

        public string Aliases { get; set; }

        public string DefsrcDate { get; set; }

        public string DefsrcDateType { get; set; }

        public string DefsrcEdition { get; set; }

        public string DefsrcOrganisationName { get; set; }

        public string DefsrcRole { get; set; }

        public string DefsrcOtherCitationDetails { get; set; }

        /// <summary>
        /// Kept as a raw int, while ProposalTypeDescription is set separately, and nothing here
        /// keeps the two in step.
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
