/*
 * Handles a proposal-attribute update through ServiceStack's Any method. A new ReferenceService
 * receives every request field, and its returned string becomes the Message. A null request
 * returns State -1 with "Invalid request", and any exception returns State -1 with the exception
 * message; otherwise State is 0.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalAttributeUpdateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalAttributeUpdate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();
                    // Twenty-one arguments are passed by position, so their order must match the
                    // ProposalAttributeUpdate parameters. Swapping two string arguments would
                    // still compile.
                    var result = service.ProposalAttributeUpdate(request.AttributeId, request.CategoryId, request.CategoryCode,
                        request.SubCategoryId, request.SubCategoryCode, request.FeatureId, request.FeatureCode, request.Definition,
                        request.Cardinality, request.Code, request.ValueMeasurementUnit, request.ValueType, request.DefsrcDate,
                        request.DefsrcDateType, request.DefsrcEdition, request.DefsrcOrganisationName, request.DefsrcRole,
                        request.DefsrcOtherCitationDetails, request.ProposalType, request.ProposalStatus, request.IdUser);

                    // State stays 0 whether the result is empty or not. Only Message tells the
                    // outcomes apart, and a null result comes back as Message null.
                    if (result == string.Empty)
                        return new ProposalAttributeUpdateResponse { State = 0, Message = string.Empty };
                    else
                        return new ProposalAttributeUpdateResponse { State = 0, Message = result };
                }
                else
                {
                    return new ProposalAttributeUpdateResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (Exception ex)
            {
                // ex.Message goes back as it is, so exception text from the reference service
                // appears in the response.
                return new ProposalAttributeUpdateResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
