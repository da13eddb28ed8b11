/*
 * Describes one service tied to an institution data record through IdInstitutionData.
 */
using System;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class InstitutionDataServiceModel
    {
        public String IdInstitutionDataService { get; set; }
        public String IdInstitutionData { get; set; }
        public String ServiceType { get; set; }
        public String ServiceName { get; set; }
        public String Url { get; set; }
        public String Description { get; set; }
        /// <summary>
        /// XmlFGDC and Xml19119 hold XML as unparsed strings that are never checked here.
        /// </summary>
        public String XmlFGDC { get; set; }
        public String Xml19119 { get; set; }
    }
}
