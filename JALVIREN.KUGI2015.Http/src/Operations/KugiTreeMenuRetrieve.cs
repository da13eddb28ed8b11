/*
 * Request contract with no data members, so a serialized instance carries no fields and only its
 * type identifies the call.
 */
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.mapagency.example/types")]
    public class KugiTreeMenuRetrieve
    {
    }
}
