/*
 * Handles ProposalSubCategoryDelete requests by passing SubCategoryId to
 * ReferenceService.ProposalSubCategoryDelete and wrapping the returned text in a response. A null
 * request or any exception gives State -1 with a message.
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;
using System;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalSubCategoryDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalSubCategoryDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();
                    string errorMessage = service.ProposalSubCategoryDelete(request.SubCategoryId);

                    // Both branches set State 0, so only Message tells the outcomes apart. A null
                    // result fails the string.Empty test and lands in the else branch, giving a
                    // null Message.
                    if (errorMessage == string.Empty)
                        return new ProposalSubCategoryDeleteResponse { State = 0, Message = string.Empty };
                    else
                        return new ProposalSubCategoryDeleteResponse { State = 0, Message = errorMessage };
                }
                else
                {
                    return new ProposalSubCategoryDeleteResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (System.Exception ex)
            {
                // The exception's text is returned as Message, and State -1 marks this path.
                return new ProposalSubCategoryDeleteResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
