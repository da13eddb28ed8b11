/*
 * Reply for an identity type delete, carrying an integer State and a Message text under the shared
 * types namespace.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Identity type delete response
    /// </summary>
    [DataContract(Namespace = "http://schemas.agency.example/types")]
    public class IdentityTypeDeleteResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
