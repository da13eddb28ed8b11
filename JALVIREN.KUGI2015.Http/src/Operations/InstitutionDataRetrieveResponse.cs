/*
 * Reply to an institution data query: State and Message give the outcome, RecordCount a count, and
 * InstitutionDatas the InstitutionDataModel rows, serialized under the shared contract namespace.
 */
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = Constants.JALVIREN_NAMESPACE)]
    public class InstitutionDataRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int RecordCount { get; set; }

        [DataMember]
        public List<InstitutionDataModel> InstitutionDatas { get; set; }
    }
}
