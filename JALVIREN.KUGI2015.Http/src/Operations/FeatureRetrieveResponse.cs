/*
 * Data contract result of a feature search. State and Message report the outcome, RecordCount
 * holds the total number of matches, and Features holds the page of FeatureModel items that was
 * returned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.kugi.example/types")]
    public class FeatureRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public int RecordCount { get; set; }
        /// <summary>
        /// Declared as List, so an ArrayOfFeatureModel, which derives from it, can be assigned
        /// here.
        /// </summary>
        [DataMember]
        public List<FeatureModel> Features { get; set; }
    }
}
