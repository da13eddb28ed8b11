/*
 * Request contract for deleting an institution type, carrying only its identifier as one
 * serialized data member.
 */
namespace JALVIREN.KUGI2015.Http.Operations
{
    using ServiceStack.ServiceInterface;

    using JALVIREN.KUGI2015.Http.Types;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "http://schemas.example/types")]
    public class InstitutionTypeDelete
    {
        #region Request
        [DataMember]
        public string IdInstitutionType { get; set; }
        #endregion
    }
}
