/*
 * Reply to an attribute lookup, carrying a numeric state, a message text, a record count and the
 * list of AttributeModel items found.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.catalogue.example/types")]
    public class AttributeRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        [DataMember]
        public List<AttributeModel> Attributes { get; set; }
    }
}
