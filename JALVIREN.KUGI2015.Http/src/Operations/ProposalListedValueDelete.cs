/*
 * Request contract for deleting a proposal listed value, identified by the single string
 * ListedValueId serialized as a data member.
 */
namespace JALVIREN.KUGI2015.Http.Operations
{
    using ServiceStack.ServiceInterface;

    using JALVIREN.KUGI2015.Http.Types;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://schemas.example/types")]
    public class ProposalListedValueDelete
    {
        #region Request
        [DataMember]
        public string ListedValueId { get; set; }
        #endregion
    }
}
