/*
 * Answers a paged, filterable query for institution data services by calling the reference service
 * twice with the same filters: once for a total count, once for one page of rows. It copies each
 * row with null string fields turned into empty strings and wraps them in the array type. A null
 * request, an empty page or an exception each produce a distinct response shape.
 */
using System;
using System.Linq;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Http.Operations;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class InstitutionDataServiceRetrieveService : ServiceStack.ServiceInterface.Service
    {
        /// <summary>
        /// ServiceStack routes InstitutionDataServiceRetrieve requests on any HTTP verb to this
        /// method.
        /// </summary>
        public object Any(InstitutionDataServiceRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    // A fresh ReferenceService is created on every call; nothing is shared between
                    // requests.
                    IReferenceService service = new ReferenceService();

                    // The count uses the same filters as the page query but no paging arguments,
                    // so it reports the total matches, not the page size.
                    int recordCount = service.InstitutionDataServiceRetrieveRecordCount(request.IdInstitutionDataService, request.IdInstitutionData, request.SearchField, request.SearchValue);

                    System.Collections.Generic.IList<InstitutionDataServiceModel> result = service.InstitutionDataServiceRetrieve(request.IdInstitutionDataService, request.IdInstitutionData, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);
                    // A null or empty page takes the fallback below, even if the separate count
                    // was nonzero.
                    if (result != null && result.Count > 0)
                    {
                        // Each row is copied into a new model so that null strings become empty
                        // strings; for example a null Url becomes "". IdInstitutionDataService is
                        // copied unchanged.
                        ArrayOfInstitutionDataServiceModel data = new ArrayOfInstitutionDataServiceModel(result.Select(x => new InstitutionDataServiceModel
                        {
                            IdInstitutionDataService = x.IdInstitutionDataService,
                            IdInstitutionData = x.IdInstitutionData == null ? string.Empty : x.IdInstitutionData,
                            ServiceType = x.ServiceType == null ? string.Empty : x.ServiceType,
                            ServiceName = x.ServiceName == null ? string.Empty : x.ServiceName,
                            Url = x.Url == null ? string.Empty : x.Url,
                            Description = x.Description == null ? string.Empty : x.Description,
                            XmlFGDC = x.XmlFGDC == null ? string.Empty : x.XmlFGDC,
                            Xml19119 = x.Xml19119 == null ? string.Empty : x.Xml19119
                        }));

                        return new InstitutionDataServiceRetrieveResponse { State = 0, Message = string.Empty, RecordCount = recordCount, InstitutionDataServices = data };
                    }

                    // With no rows, RecordCount is set to 0 rather than the queried count, and an
                    // empty array is returned instead of null.
                    return new InstitutionDataServiceRetrieveResponse { State = 0, Message = string.Empty, RecordCount = 0, InstitutionDataServices = new ArrayOfInstitutionDataServiceModel() };
                }

                // Only a null request reaches this line, giving State -1.
                return new InstitutionDataServiceRetrieveResponse { State = -1, Message = "Invalid request" };
            }
            catch (Exception err)
            {
                // Any exception from the reference service is turned into State -1 with the
                // exception text as Message.
                return new InstitutionDataServiceRetrieveResponse { State = -1, Message = err.Message };
            }
        }
    }
}
