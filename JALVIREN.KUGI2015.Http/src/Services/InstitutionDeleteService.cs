/*
 * Deletes an institution by id through ReferenceService.InstitutionDelete and turns the string it
 * returns into the reply. An empty string and any other text both give State 0, with the text in
 * Message. A null request or an exception gives State -1.
 */
using System;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class InstitutionDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(InstitutionDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    string message = service.InstitutionDelete(request.IdInstitution);

                    // Both branches set State 0, so text from the service does not change State,
                    // and clients must read Message to tell the cases apart. A null result lands
                    // in the second branch.
                    if (message == string.Empty)
                    {
                        return new InstitutionDeleteResponse()
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new InstitutionDeleteResponse()
                        {
                            State = 0,
                            Message = message
                        };
                    }
                }
                else
                {
                    return new InstitutionDeleteResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                return new InstitutionDeleteResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }              
    }
}
