/*
 * Forwards a listed-value proposal update to ReferenceService.ProposalListedValueUpdate. It passes
 * the value id, the ids and codes of the category, subcategory, feature and attribute, the label
 * and definition, the definition source citation, proposal type and status, and the user id. The
 * returned string becomes Message with State 0, and a null request or an exception gives State -1.
 */
using System;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalListedValueUpdateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalListedValueUpdate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // These twenty arguments are positional, so their order must stay in step with
                    // the service method's parameter list.
                    string message = service.ProposalListedValueUpdate(request.ListedValueId, request.CategoryId, request.CategoryCode,
                        request.SubCategoryId, request.SubCategoryCode, request.FeatureId, request.FeatureCode, request.AttributeId,
                        request.AttributeCode, request.Label, request.Definition, request.DefsrcDate, request.DefsrcDateType, request.DefsrcEdition,
                        request.DefsrcOrganisationName, request.DefsrcRole, request.DefsrcOtherCitationDetails, request.ProposalType,
                        request.ProposalStatus, request.IdUser);

                    // State stays 0 in both branches and only Message differs; a null result takes
                    // the second branch.
                    if (message == string.Empty)
                    {
                        return new ProposalListedValueUpdateResponse()
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new ProposalListedValueUpdateResponse()
                        {
                            State = 0,
                            Message = message
                        };
                    }
                }
                else
                {
                    return new ProposalListedValueUpdateResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                return new ProposalListedValueUpdateResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }       
    }
}
