/*
 * Holds one proposed subcategory together with the proposal's type, status, date, proposing user
 * and institution, all as settable properties with no logic.
 */
using System;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class ProposalSubCategoryModel
    {
        public String SubCategoryId { get; set; }
        public String CategoryId { get; set; }
        public String CategoryCode { get; set; }
        public String Name { get; set; }
        public String TypeName { get; set; }
        public String Definition { get; set; }
        /// <summary>
        /// Nullable, so an unknown flag stays null instead of false.
        /// </summary>
        public Boolean? IsAbstract { get; set; }
        public String Aliases { get; set; }
        public String DefsrcDate { get; set; }
        public String DefsrcDateType { get; set; }
        public String DefsrcEdition { get; set; }
        public String DefsrcOrganisationName { get; set; }
        public String DefsrcRole { get; set; }
        public String DefsrcOtherCitationDetails { get; set; }
        /// <summary>
        /// ProposalType and ProposalStatus are plain ints that default to 0. Their Description
        /// strings are set separately and are not kept in step with them.
        /// </summary>
        public int ProposalType { get; set; }
        public String ProposalTypeDescription { get; set; }
        public int ProposalStatus { get; set; }
        public String ProposalStatusDescription { get; set; }
        /// <summary>
        /// Not nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        public DateTime ProposalDate { get; set; }
        public String IdUser { get; set; }
        public String UserFullname { get; set; }
        public String IdInstitution { get; set; }
        public String InstitutionName { get; set; }
        public String OtherInstitution { get; set; }
    }
}
