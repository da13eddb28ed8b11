/*
 * Handles a delete request for institution data by passing its IdInstitutionData to a fresh
 * ReferenceService and wrapping the returned text in a response.
 */
using System;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Http.Operations;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class InstitutionDataDeleteService : ServiceStack.ServiceInterface.Service
    {
        /// <summary>
        /// A null request or an exception gives State -1. Otherwise State is 0, and any text from
        /// the service is returned in Message.
        /// </summary>
        public object Any(InstitutionDataDelete request)
        {
            try
            {
                if (request != null)
                {
                    // A new ReferenceService is built on every call, so nothing carries over from
                    // one request to the next.
                    IReferenceService service = new ReferenceService();

                    string result = service.InstitutionDataDelete(request.IdInstitutionData);
                    // A null result fails this check and falls through, so it comes back as State
                    // 0 with a null Message.
                    if (result == string.Empty)
                    {
                        return new InstitutionDataDeleteResponse { State = 0, Message = string.Empty };
                    }

                    return new InstitutionDataDeleteResponse { State = 0, Message = result };
                }

                // Only a null request reaches this line.
                return new InstitutionDataDeleteResponse { State = -1, Message = "Invalid request" };
            }
            catch (Exception err)
            {
                // The exception is not rethrown; only its Message reaches the caller.
                return new InstitutionDataDeleteResponse { State = -1, Message = err.Message };
            }
        }
    }
}
