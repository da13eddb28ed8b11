/*
 * Handles an institution-data update through ServiceStack's Any method, which answers any HTTP
 * verb. A new ReferenceService receives the request fields, and the string it returns becomes the
 * response Message. A null request or any thrown exception yields State -1; every other path
 * yields State 0.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class InstitutionDataUpdateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(InstitutionDataUpdate request)
        {
            try
            {
                if (request != null)
                {
                    // A new ReferenceService is built on each call rather than kept in a field.
                    IReferenceService service = new ReferenceService();
                    var result = service.InstitutionDataUpdate(request.IdInstitutionData, request.IdInstitution,
                        request.Keyword, request.Wms, request.Wfs, request.Wcs, request.Iso19119, request.Fgdc,
                        request.Description);

                    // Both branches set State 0 and differ only in Message. A null result fails
                    // the empty check, so it is returned as Message null.
                    if (result == string.Empty)
                        return new InstitutionDataUpdateResponse { State = 0, Message = string.Empty };
                    else
                        return new InstitutionDataUpdateResponse { State = 0, Message = result };
                }
                else
                {
                    return new InstitutionDataUpdateResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (Exception ex)
            {
                // The exception text is sent back unchanged as Message.
                return new InstitutionDataUpdateResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
