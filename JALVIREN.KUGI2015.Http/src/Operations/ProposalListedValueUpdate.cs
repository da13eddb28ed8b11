/*
 * Four data contracts share the catalogue types namespace. ProposalListedValueUpdate carries a
 * listed-value change proposal: the listed value's own id, then the id and code at each level of
 * category, subcategory, feature and attribute, then label, definition, definition-source details,
 * the proposal's type and status, and the proposing user. The three response classes each report
 * an integer State and a Message, the same shape the services in this document fill with 0 or -1.
 * DefinitionSourceCreateResponse also returns the created definition source model.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.catalogue.example/types")]    
    public class ProposalListedValueUpdate
    {
        /// <summary>
        /// Ids and codes come in pairs at each level down to the attribute, so both forms of each
        /// parent reference travel with the request.
        /// </summary>
        [DataMember]
        public string ListedValueId {get; set;}
        [DataMember]
        public string CategoryId {get; set;}
        [DataMember]
        public string CategoryCode {get; set;}        
        [DataMember]
        public string SubCategoryId {get; set;}
        [DataMember]
        public string SubCategoryCode {get; set;}
        [DataMember]
        public string FeatureId {get; set;}        
        [DataMember]
        public string FeatureCode {get; set;}
        [DataMember]
        public string AttributeId {get; set;}           
        [DataMember]
        public string AttributeCode {get; set;}        
        [DataMember]
        public string Label {get; set;}
        [DataMember]
        public string Definition {get; set;}        
        /// <summary>
        /// The Defsrc fields describe the definition's cited source; the date is kept as a string,
        /// so no date format is enforced at this layer.
        /// </summary>
        [DataMember]
        public string DefsrcDate {get; set;}
        [DataMember]
        public string DefsrcDateType {get; set;}        
        [DataMember]
        public string DefsrcEdition {get; set;}
        [DataMember]
        public string DefsrcOrganisationName {get; set;}
        [DataMember]
        public string DefsrcRole {get; set;}
        [DataMember]
        public string DefsrcOtherCitationDetails {get; set;}
        /// <summary>
        /// Plain integers; their codes are interpreted by the service layer, not here.
        /// </summary>
        [DataMember]
        public int ProposalType {get; set;}    
        [DataMember]
        public int ProposalStatus {get; set;}
        [DataMember]
        public string IdUser {get; set;}

    }

    
    [DataContract(Namespace = "http://schemas.catalogue.example/types")]
    public class ProposalCategoryDeleteResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

    }

    [DataContract(Namespace = "http://schemas.catalogue.example/types")]
    public class InstitutionTypeUpdateResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

    }

    /// <summary>
    /// DefinitionSource is typed with the fully qualified model name because this file does not
    /// import the mapping namespace.
    /// </summary>
    [DataContract(Namespace = "http://schemas.catalogue.example/types")]
    public class DefinitionSourceCreateResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public JALVIREN.KUGI2015.Model.Mapping.DefinitionSourceModel DefinitionSource { get; set; }        

    }
}
