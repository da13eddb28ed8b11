/*
 * Checks a username and password through ReferenceService.UserLogin and returns whatever user it
 * gives back. The result is not tested here: State is 0 and User holds the returned value, null
 * included. Only a null request or an exception sets State -1.
 */
using System;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class UserLoginService : ServiceStack.ServiceInterface.Service
    {
        public object Any(UserLogin request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    var user = service.UserLogin(request.Username, request.Password);

                    return new UserLoginResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        User = user
                    };
                }
                else
                {
                    return new UserLoginResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                // The exception's message goes back to the caller in Message, and User is left
                // unset.
                return new UserLoginResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }       
    }
}
