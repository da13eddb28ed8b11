/*
 * Deletes a user by id through ReferenceService.UserDelete and wraps the string it returns in a
 * reply. Any string, empty or not, gives State 0 with that string as Message. A null request gives
 * State -1 with a fixed message, and an exception gives State -1 with the exception's message.
 */
using System;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class UserDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(UserDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    string message = service.UserDelete(request.IdUser);

                    // Both branches set State 0, so the service's text is reported only through
                    // Message; a null result gives a null Message.
                    if (message == string.Empty)
                    {
                        return new UserDeleteResponse()
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new UserDeleteResponse()
                        {
                            State = 0,
                            Message = message
                        };
                    }
                }
                else
                {
                    return new UserDeleteResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                return new UserDeleteResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }    
    }
}
