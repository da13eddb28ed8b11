/*
 * Reply contract for a proposal attribute update, serializing a numeric State and a text Message
 * as data members.
 */
namespace JALVIREN.KUGI2015.Http.Operations
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://schemas.example/types")]
    public class ProposalAttributeUpdateResponse
    {
        [DataMember]
        public Int32 State { get; set; }

        [DataMember]
        public String Message { get; set; }
    }
}
