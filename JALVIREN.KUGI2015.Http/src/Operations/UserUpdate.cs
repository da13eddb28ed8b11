/*
 * Update request contract for a user record. It holds ids for the user, identity type and
 * institution, with free-text Other fields beside the identity type and institution ids. It also
 * holds username, password, email, full name, identity number, description and an integer
 * UserStatus. Every property is a DataMember, so each one is written into the serialized message.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoportal.example/types")]
    public class UserUpdate
    {
        [DataMember]
        public string IdUser { get; set; }

        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Fullname { get; set; }

        [DataMember]
        public string IdIdentityType { get; set; }

        [DataMember]
        public string OtherIdentityType { get; set; }

        [DataMember]
        public string IdentityNumber { get; set; }

        [DataMember]
        public string IdInstitution { get; set; }

        [DataMember]
        public string OtherInstitution { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int UserStatus { get; set; }
    }
}
