/*
 * Handles a proposed listed-value delete by passing ListedValueId to ReferenceService and turning
 * the returned text into a ProposalListedValueDeleteResponse. An empty string gives State 0 with
 * an empty Message, and any other text gives State 0 with that text. A null request or any thrown
 * exception gives State -1.
 */
using System;
using ServiceStack.ServiceInterface;

using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalListedValueDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalListedValueDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService referenceService = new ReferenceService();

                    string result = referenceService.ProposalListedValueDelete(request.ListedValueId);

                    if (result == string.Empty)
                    {
                        return new ProposalListedValueDeleteResponse()
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }

                    // State stays 0 for a reported problem as well, so callers have to check
                    // whether Message is empty.
                    return new ProposalListedValueDeleteResponse()
                    {
                        State = 0,
                        Message = result
                    };
                }

                return new ProposalListedValueDeleteResponse()
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                // Any exception from building the service or from the delete call is returned as
                // State -1 with its message.
                return new ProposalListedValueDeleteResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }
    }
}
