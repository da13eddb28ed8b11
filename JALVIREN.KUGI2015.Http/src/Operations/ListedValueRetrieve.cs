/*
 * Request for a paged, optionally filtered list of listed values for one attribute.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.mapagency.example/types")]
    public class ListedValueRetrieve
    {
        [DataMember]
        public string AttributeId { get; set; }
        [DataMember]
        public string SearchField { get; set; }
        [DataMember]
        public string SearchValue { get; set; }
        /// <summary>
        /// Plain ints, so if the caller omits them they arrive as 0 rather than null.
        /// </summary>
        [DataMember]
        public int CurrentPage { get; set; }
        [DataMember]
        public int RecordPerPage { get; set; }
    }
}
