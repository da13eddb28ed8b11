/*
 * Request contract for updating an institution data record, named by IdInstitutionData and tied to
 * IdInstitution, with Keyword, Description and the Wms, Wfs, Wcs, Iso19119 and Fgdc values, all as
 * strings.
 */
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.example/types")]
    public class InstitutionDataUpdate
    {
        /// <summary>
        /// Id of the record to change; IdInstitution below is carried separately from it.
        /// </summary>
        [DataMember]
        public string IdInstitutionData { get; set; }

        [DataMember]
        public string IdInstitution { get; set; }

        [DataMember]
        public string Keyword { get; set; }

        [DataMember]
        public string Wms { get; set; }

        [DataMember]
        public string Wfs { get; set; }

        [DataMember]
        public string Wcs { get; set; }

        [DataMember]
        public string Iso19119 { get; set; }

        [DataMember]
        public string Fgdc { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
