/*
 * Handles an InstitutionDataCreate request. It passes the institution id, the keyword, the service
 * flags or addresses (WMS, WFS, WCS, ISO 19119, FGDC) and a description to a new ReferenceService.
 * Whatever message the service returns is sent back with State 0. A null request, or any
 * exception, yields State -1.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class InstitutionDataCreateService : ServiceStack.ServiceInterface.Service
    {

        public object Any(InstitutionDataCreate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // Arguments are matched by position, so their order must follow the service
                    // method's parameter list.
                    string message = service.InstitutionDataCreate(
                                                                    request.IdInstitution, request.Keyword,
                                                                    request.Wms, request.Wfs,
                                                                    request.Wcs, request.Iso19119,
                                                                    request.Fgdc, request.Description
                                                                );
                                                                
                    // State is 0 whenever the call returns without throwing, so clients must read
                    // Message to learn what the service reported.
                    return new InstitutionDataCreateResponse
                    {
                        State = 0,
                        Message = message
                    };
                                                                    
                }
                else
                {
                    return new InstitutionDataCreateResponse() { State = -1, Message = "Invalid request" };
                }

            }
            catch (Exception e)
            {
                return new InstitutionDataCreateResponse() { State = -1, Message = e.Message };
            }
        }
    }
}
