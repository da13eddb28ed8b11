/*
 * Holds one attribute as a plain set of settable properties: its identity, definition text,
 * Defsrc* source details, the category, subcategory and feature codes, and a list of
 * ListedValueModel items. It has no logic or checks.
 */
using System;
using System.Collections.Generic;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class AttributeModel
    {
        public String AttributeId { get; set; }
        public String MemberName { get; set; }
        public String Definition { get; set; }
        /// <summary>
        /// Nullable, so a missing cardinality stays null rather than reading as 0.
        /// </summary>
        public int? Cardinality { get; set; }
        /// <summary>
        /// Virtual, so a subclass may override Code, ValueMeasurementUnit and ValueType.
        /// </summary>
        public virtual String Code { get; set; }
        public virtual String ValueMeasurementUnit { get; set; }
        public virtual String ValueType { get; set; }
        public String DefsrcDate { get; set; }
        public String DefsrcDateType { get; set; }
        public String DefsrcEdition { get; set; }
        public String DefsrcOrganisationName { get; set; }
        public String DefsrcRole { get; set; }
        public String DefsrcOtherCitationDetails { get; set; }
        public String CategoryCode { get; set; }
        public String SubCategoryCode { get; set; }
        public String FeatureCode { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public IList<ListedValueModel> ListedValues { get; set; }
    }
}
