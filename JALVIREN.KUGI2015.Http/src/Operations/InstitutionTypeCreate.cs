/*
 * Request contract for creating an institution type; it carries only the Description text.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class InstitutionTypeCreate
    {
        [DataMember]
        public string Description { get; set; }
    }
}
