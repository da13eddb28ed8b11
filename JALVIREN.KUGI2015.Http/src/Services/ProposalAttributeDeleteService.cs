/*
 * Deletes a proposed attribute by passing the request's AttributeId to a newly created reference
 * service and wrapping the returned string in a response. State is -1 only for a null request or a
 * thrown exception.
 */
using System;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Http.Operations;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalAttributeDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalAttributeDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    string result = service.ProposalAttributeDelete(request.AttributeId);
                    // Both branches return State 0; a non-empty string from the delete call is
                    // relayed only through Message, so State alone does not show it.
                    if (result == string.Empty)
                    {
                        return new ProposalAttributeDeleteResponse { State = 0, Message = string.Empty };
                    }

                    return new ProposalAttributeDeleteResponse { State = 0, Message = result };
                }

                return new ProposalAttributeDeleteResponse { State = -1, Message = "Invalid request" };
            }
            catch (Exception err)
            {
                // Exceptions become State -1 with the exception message.
                return new ProposalAttributeDeleteResponse { State = -1, Message = err.Message };
            }
        }
    }
}
