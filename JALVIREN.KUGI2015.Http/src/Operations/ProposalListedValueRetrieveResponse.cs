/*
 * Data contract result of a proposed listed value search, with State and Message for the outcome,
 * a RecordCount, and the list of ProposalListedValueModel items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.kugi.example/types")]
    public class ProposalListedValueRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public int RecordCount { get; set; }
        /// <summary>
        /// Declared as List, so an ArrayOfProposalListedValueModel, which derives from it, can be
        /// assigned here.
        /// </summary>
        [DataMember]
        public List<ProposalListedValueModel> ProposalListedValues { get; set; }
    }
}
