/*
 * Carries a proposed change to an attribute as one flat data contract. The attribute is placed in
 * its hierarchy by id and code pairs for category, subcategory and feature. Its own properties
 * follow, then the definition-source fields with a Defsrc prefix. These mirror the members of
 * DefinitionSourceUpdate, so no nested object is needed. The proposal type, proposal status and
 * requesting user close the record.
 */
using System;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.mapagency.example/types")]
    public class ProposalAttributeUpdate
    {
        [DataMember]
        public string AttributeId { get; set; }
        [DataMember]
        public string CategoryId { get; set; }
        [DataMember]
        public string CategoryCode { get; set; }
        [DataMember]
        public string SubCategoryId { get; set; }
        [DataMember]
        public string SubCategoryCode { get; set; }
        [DataMember]
        public string FeatureId { get; set; }
        [DataMember]
        public string FeatureCode { get; set; }
        [DataMember]
        public string Definition { get; set; }
        /// <summary>
        /// Nullable, so an absent cardinality is distinguishable from 0.
        /// </summary>
        [DataMember]
        public int? Cardinality { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string ValueMeasurementUnit { get; set; }
        [DataMember]
        public string ValueType { get; set; }
        /// <summary>
        /// Kept as a string, like Date in DefinitionSourceUpdate.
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
        /// Non-nullable ints, so if these are omitted they default to 0.
        /// </summary>
        [DataMember]
        public int ProposalType { get; set; }
        [DataMember]
        public int ProposalStatus { get; set; }
        [DataMember]
        public string IdUser { get; set; }
    }
}
