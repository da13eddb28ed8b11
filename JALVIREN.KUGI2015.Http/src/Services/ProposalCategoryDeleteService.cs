/*
 * Deletes a proposed category by CategoryId through a newly created reference service and converts
 * the returned string into a response. State -1 marks only a null request or an exception.
 */
using System;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Http.Operations;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalCategoryDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalCategoryDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    string result = service.ProposalCategoryDelete(request.CategoryId);
                    // An empty result and a non-empty one both yield State 0; only Message
                    // differs, carrying the returned text when there is any.
                    if (result == string.Empty)
                    {
                        return new ProposalCategoryDeleteResponse { State = 0, Message = string.Empty };
                    }

                    return new ProposalCategoryDeleteResponse { State = 0, Message = result };
                }

                return new ProposalCategoryDeleteResponse { State = -1, Message = "Invalid request" };
            }
            catch (Exception err)
            {
                // A thrown exception is caught and reported as State -1 with its message.
                return new ProposalCategoryDeleteResponse { State = -1, Message = err.Message };
            }
        }
    }
}
