/*
 * Returns a login outcome as a State code and Message, plus the matching user model.
 */
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    public class UserLoginResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public UserModel User { get; set; }

    }
}
