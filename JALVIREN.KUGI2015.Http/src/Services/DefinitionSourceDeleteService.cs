/*
 * Handles a definition-source delete request by passing request.Id to a new ReferenceService and
 * wrapping the returned string in a DefinitionSourceDeleteResponse. State is -1 for a null request
 * or any exception, with the exception text as Message. Otherwise State is 0.
 */
using System;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Http.Operations;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class DefinitionSourceDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(DefinitionSourceDelete request)
        {
            try
            {
                // A null request returns the "Invalid request" response without calling the
                // service.
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();
                    string result = service.DefinitionSourceDelete(request.Id);
                    // Both branches set State to 0, and only Message differs. An empty result
                    // gives an empty Message, and any other text is passed through unchanged.
                    if (result == string.Empty)
                    {
                        return new DefinitionSourceDeleteResponse
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new DefinitionSourceDeleteResponse
                        {
                            State = 0,
                            Message = result
                        };
                    }
                }
                else
                {
                    return new DefinitionSourceDeleteResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (Exception e)
            {
                // Any exception from constructing or calling the service is caught here, so the
                // caller always receives a response object.
                return new DefinitionSourceDeleteResponse { State = -1, Message = e.Message };
            }
        }
    }
}
