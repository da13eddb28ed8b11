/*
 * Deletes a proposed feature by FeatureId via a newly created reference service and wraps the
 * returned string in a response; State -1 appears only for a null request or an exception.
 */
using System;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Http.Operations;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalFeatureDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalFeatureDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    string result = service.ProposalFeatureDelete(request.FeatureId);
                    // A non-empty result still returns State 0, with the text passed through as
                    // Message.
                    if (result == string.Empty)
                    {
                        return new ProposalFeatureDeleteResponse { State = 0, Message = string.Empty };
                    }

                    return new ProposalFeatureDeleteResponse { State = 0, Message = result };
                }

                return new ProposalFeatureDeleteResponse { State = -1, Message = "Invalid request" };
            }
            catch (Exception err)
            {
                // Exceptions map to State -1 with the exception text.
                return new ProposalFeatureDeleteResponse { State = -1, Message = err.Message };
            }
        }
    }
}
