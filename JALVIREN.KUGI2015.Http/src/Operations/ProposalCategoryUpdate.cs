/*
 * Serializable request for updating a proposed category named by CategoryId, with its TypeName,
 * Definition, abstract flag, Aliases, feature catalogue id, Defsrc citation fields and proposal
 * type, status and user. ProposalCategoryUpdateService passes every field to the reference service
 * in the order declared here.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geocatalogue.example/types")]
    public class ProposalCategoryUpdate
    {
        [DataMember]
        public string CategoryId { get; set; }

        [DataMember]
        public string TypeName { get; set; }

        [DataMember]
        public string Definition { get; set; }

        /// <summary>
        /// A payload without IsAbstract deserializes as false.
        /// </summary>
        [DataMember]
        public bool IsAbstract { get; set; }

        /// <summary>
        /// Aliases is held as a single string.
        /// </summary>
        [DataMember]
        public string Aliases { get; set; }

        [DataMember]
        public string IdFeatureCatalogue { get; set; }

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

        [DataMember]
        public int ProposalType { get; set; }

        [DataMember]
        public int ProposalStatus { get; set; }

        [DataMember]
        public string IdUser { get; set; }
    }
}
