/*
 * Request contract for creating a proposal category, carrying descriptive text, an abstract flag,
 * a group of Defsrc fields, two integer proposal codes and the proposing user's id, each
 * serialized as a data member.
 */
namespace JALVIREN.KUGI2015.Http.Operations
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://schemas.example/types")]
    public class ProposalCategoryCreate
    {
        #region Request
        [DataMember]
        public String TypeName { get; set; }

        [DataMember]
        public string Definition { get; set; }

        [DataMember]
        public Boolean IsAbstract { get; set; }

        [DataMember]
        public string Aliases { get; set; }

        [DataMember]
        public string IdFeatureCatalogue { get; set; }

        /// <summary>
        /// DefsrcDate is a plain string, so no date format is checked at this layer.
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
        /// ProposalType and ProposalStatus are plain ints that default to 0 when a client omits
        /// them.
        /// </summary>
        [DataMember]
        public int ProposalType { get; set; }

        [DataMember]
        public int ProposalStatus { get; set; }

        [DataMember]
        public string IdUser { get; set; }
        #endregion
    }
}
