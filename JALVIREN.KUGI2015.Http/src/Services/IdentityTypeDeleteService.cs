/*
 * Handles IdentityTypeDelete through ServiceStack by passing IdIdentityType to
 * ReferenceService.IdentityTypeDelete, which returns a string. An empty string is reported as a
 * clean result; any other text goes back as the Message, still with State 0. A null request or a
 * thrown exception gives State -1.
 */
using ServiceStack.ServiceInterface;
using System;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class IdentityTypeDeleteService : ServiceStack.ServiceInterface.Service
    {
        public Object Any(IdentityTypeDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();
                    string result = service.IdentityTypeDelete(request.IdIdentityType);
                    // A null return is not equal to String.Empty, so it takes the else branch and
                    // comes back as State 0 with a null Message.
                    if (result == String.Empty)
                    {
                        return new IdentityTypeDeleteResponse()
                        {
                            State = 0,
                            Message = String.Empty
                        };
                    }
                    else
                    {
                        // Callers must check Message as well as State, because non-empty text here
                        // still carries State 0.
                        return new IdentityTypeDeleteResponse()
                        {
                            State = 0, // not an exception
                            Message = result
                        };
                    }
                }

                else
                {
                    return new IdentityTypeDeleteResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                var response = new IdentityTypeDeleteResponse()
                {
                    State = -1,
                    Message = ex.Message
                };

                return response;
            }
        }
    }
}
