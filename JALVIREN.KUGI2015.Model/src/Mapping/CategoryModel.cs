/*
 * Carries one category as settable properties with no logic, plus a nested list of subcategory
 * models; nothing here validates or fills the values.
 */
using System.Collections.Generic;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class CategoryModel
    {
        #region Public Properties

        public string CategoryCode { get; set; }

        public string TypeName { get; set; }

        public string Definition { get; set; }

        public bool? IsAbstract { get; set; }

        public string Aliases { get; set; }

        public string CatalogueName { get; set; }

        public string DefsrcDate { get; set; }

        public string DefsrcDateType { get; set; }

        public string DefsrcEdition { get; set; }

        public string DefsrcOrganisationName { get; set; }

        public string DefsrcRole { get; set; }

        public string DefsrcOtherCitationDetails { get; set; }

        /// <summary>
        /// Starts null until a caller assigns a list, because no empty list is created here.
        /// </summary>
        public IList<SubCategoryModel> SubCategories { get; set; }

        #endregion
    }
}
