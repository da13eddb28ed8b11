/*
 * Reply for an identity type query, holding State and Message for the outcome, a separate
 * RecordCount, and the IdentityTypes list of mapping models.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Identity type retrieve response
    /// </summary>
    [DataContract(Namespace = "http://schemas.agency.example/types")]
    public class IdentityTypeRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        /// <summary>
        /// This is a plain List rather than an ArrayOf wrapper type, so no custom item name is set
        /// for its elements.
        /// </summary>
        [DataMember]
        public List<IdentityTypeModel> IdentityTypes { get; set; }
    }
}
