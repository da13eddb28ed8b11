/*
 * Forwards an institution type description update to the reference service and wraps the outcome
 * in an InstitutionTypeUpdateResponse. A null request or any exception yields State -1 with a
 * message; every other path yields State 0.
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;
using System;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class InstitutionTypeUpdateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(InstitutionTypeUpdate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    string result = service.InstitutionTypeUpdate(request.IdInstitutionType, request.Description);
                    // Both branches report State 0 and differ only in whether the service's text
                    // is echoed as Message, so a caller has to read Message to tell them apart.
                    if (result == string.Empty)
                    {
                        return new InstitutionTypeUpdateResponse { State = 0, Message = string.Empty };
                    }
                    else
                    {
                        return new InstitutionTypeUpdateResponse { State = 0, Message = result };
                    }
                }
                return new InstitutionTypeUpdateResponse { State = -1, Message = "Invalid request" };
            }
            catch (Exception ex)
            {
                return new InstitutionTypeUpdateResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
