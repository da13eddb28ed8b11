/*
 * Reply to an institution type delete, carrying only a numeric State and a Message.
 */
using System.Runtime.Serialization;
namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = Constants.JALVIREN_NAMESPACE)]
    public class InstitutionTypeDeleteResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
