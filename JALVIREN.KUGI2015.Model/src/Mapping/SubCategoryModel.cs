/*
 * Describes one subcategory with its definition, Defsrc* source fields, InhRel* fields and a list
 * of FeatureModel items, as settable properties with no behaviour.
 */
using System;
using System.Collections.Generic;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class SubCategoryModel
    {
        public String SubCategoryCode { get; set; }
        public String TypeName { get; set; }
        public String Definition { get; set; }
        /// <summary>
        /// Nullable, so a missing flag stays null rather than false.
        /// </summary>
        public Boolean? IsAbstract { get; set; }
        public String Aliases { get; set; }
        public String CatalogueName { get; set; }
        /// <summary>
        /// Kept as text, not DateTime, so no date parsing or format check happens here.
        /// </summary>
        public String DefsrcDate { get; set; }
        public String DefsrcDateType { get; set; }
        public String DefsrcEdition { get; set; }
        public String DefsrcOrganisationName { get; set; }
        public String DefsrcRole { get; set; }
        public String DefsrcOtherCitationDetails { get; set; }
        public String InhRelCode { get; set; }
        public String InhRelDescription { get; set; }
        public String InhRelUniqueInstance { get; set; }
        public String InhRelName { get; set; }
        public String CategoryCode { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned and must be checked before iterating.
        /// </summary>
        public IList<FeatureModel> Features { get; set; }
    }
}
