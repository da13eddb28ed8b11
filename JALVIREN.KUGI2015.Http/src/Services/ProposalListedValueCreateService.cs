/*
 * Handles a proposal to create a listed value. It forwards every request field, in order, to a new
 * ReferenceService's ProposalListedValueCreate and wraps the returned string in a
 * ProposalListedValueCreateResponse. It follows the same pattern as DefinitionSourceDeleteService:
 * State -1 for a null request or a thrown exception, otherwise State 0 with the service's text as
 * Message.
 */
using System;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Http.Operations;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalListedValueCreateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalListedValueCreate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();
                    // The arguments are positional, so their order must match the service method's
                    // parameter list. Swapping two string fields would compile but store values in
                    // the wrong columns.
                    string result = service.ProposalListedValueCreate(request.CategoryId, request.CategoryCode, request.SubCategoryId, request.SubCategoryCode,
                        request.FeatureId, request.FeatureCode, request.AttributeId, request.AttributeCode,
                        request.Label, request.Definition, request.DefsrcDate, request.DefsrcDateType, request.DefsrcEdition,
                        request.DefsrcOrganisationName, request.DefsrcRole, request.DefsrcOtherCitationDetails, request.ProposalType, request.ProposalStatus,
                        request.IdUser);
                    // An empty result yields an empty Message. Any other string is passed through,
                    // and State stays 0 either way.
                    if (result == string.Empty)
                    {
                        return new ProposalListedValueCreateResponse
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new ProposalListedValueCreateResponse
                        {
                            State = 0,
                            Message = result
                        };
                    }
                }
                else
                {
                    return new ProposalListedValueCreateResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (Exception e)
            {
                // The exception text becomes Message, so a service failure reaches the caller as
                // data instead of an HTTP error.
                return new ProposalListedValueCreateResponse { State = -1, Message = e.Message };
            }
        }
    }
}
