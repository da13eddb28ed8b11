/*
 * Deletes an institution type by id through a new ReferenceService and wraps the returned message
 * in an InstitutionTypeDeleteResponse. A null request or a thrown exception gives State -1.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class InstitutionTypeDeleteService : ServiceStack.ServiceInterface.Service
    {

        public object Any(InstitutionTypeDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    string message = service.InstitutionTypeDelete(request.IdInstitutionType);

                    // Both branches return State 0. A non-empty message from the service is passed
                    // through unchanged, and a null message also takes the second branch and is
                    // returned as null.
                    if (message == string.Empty)
                    {
                        return new InstitutionTypeDeleteResponse
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new InstitutionTypeDeleteResponse
                        {
                            State = 0,
                            Message = message
                        };
                    }

                }
                else
                {
                    return new InstitutionTypeDeleteResponse() { State = -1, Message = "Invalid request" };
                }

            }
            catch (Exception e)
            {
                // The exception's text becomes Message.
                return new InstitutionTypeDeleteResponse() { State = -1, Message = e.Message };
            }
        }
    }
}
