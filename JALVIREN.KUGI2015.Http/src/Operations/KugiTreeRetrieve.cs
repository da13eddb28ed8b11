/*
 * Request contract for a tree retrieve with no fields, so nothing is read from its body.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class KugiTreeRetrieve
    {
    }
}
