/*
 * Response contract for an institution type query, returning State and Message, the total record
 * count and a list of InstitutionTypeModel items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class InstitutionTypeRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        ///<summary>
        ///retrieve load data total records count
        ///</summary>
        [DataMember]
        public int RecordCount { get; set; }

        /// <summary>
        /// The listed items, whose number may differ from the total reported by RecordCount.
        /// </summary>
        [DataMember]
        public List<InstitutionTypeModel> InstitutionTypes { get; set; }
    }
}
