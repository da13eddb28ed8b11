/*
 * Request contract for deleting a user, naming it only by IdUser.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class UserDelete
    {
        [DataMember]
        public string IdUser { get; set; }
    }
}
