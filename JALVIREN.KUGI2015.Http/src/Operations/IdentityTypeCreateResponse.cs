/*
 * Response contract for creating an identity type, pairing the State code and Message with an
 * IdentityTypeModel from the model mapping namespace.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class IdentityTypeCreateResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public IdentityTypeModel IdentityType { get; set; }
    }
}
