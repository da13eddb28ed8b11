/*
 * Data contract for an institution data create request: an institution id, a keyword, a
 * description and five more free-text strings. All are plain strings, so this type checks neither
 * their format nor whether they are present.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoportal.example/types")]
    public class InstitutionDataCreate
    {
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
