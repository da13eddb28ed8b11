/*
 * Request contract holding only the string identifier of the identity type to delete.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoagency.example/types")]
    public class IdentityTypeDelete
    {
        [DataMember]
        public string IdIdentityType { get; set; }
    }
}
