/*
 * Handles an identity type update request sent with any HTTP verb by passing its id and
 * description to a new ReferenceService, then wrapping the returned string in a reply. State is 0
 * whenever the service call returns, and -1 for a null request or any exception, whose message is
 * copied into Message.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;

namespace JALVIREN.KUGI2015.Http.Services
{
    /// <summary>
    /// Identity type update service
    /// </summary>
    public class IdentityTypeUpdateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(IdentityTypeUpdate request)
        {
            try
            {
                if (request != null)
                {
                    // A new ReferenceService is built for each request, so no service state
                    // carries over between calls.
                    IReferenceService kugiService = new ReferenceService();
                    string result = kugiService.IdentityTypeUpdate(
                        request.IdIdentityType, request.Description);

                    // Both branches keep State 0 and differ only in Message: a non-empty result
                    // string is handed back as the message, and a null result also takes the else
                    // branch, giving a null Message.
                    if(result == string.Empty)
                    {
                        return new IdentityTypeUpdateResponse
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new IdentityTypeUpdateResponse
                        {
                            State = 0,
                            Message = result
                        };
                    }

                }
                    
                return new IdentityTypeUpdateResponse
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                return new IdentityTypeUpdateResponse
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }
    }
}
