/*
 * Reply to a listed value query: State and Message give the outcome, RecordCount a count, and
 * ListedValues the ListedValueModel rows, serialized under the shared contract namespace.
 */
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = Constants.JALVIREN_NAMESPACE)]
    public class ListedValueRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        [DataMember]
        public List<ListedValueModel> ListedValues { get; set; }
    }
}
