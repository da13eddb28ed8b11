/*
 * Creates a subcategory proposal by passing all sixteen request fields, in their declared order,
 * to ReferenceService.ProposalSubCategoryCreate. The string it returns goes into Message with
 * State 0, whether empty or not. A null request or an exception gives State -1 and a message.
 */
using System;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalSubCategoryCreateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalSubCategoryCreate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // IsAbstract, ProposalType and ProposalStatus are the only non-string
                    // arguments, so swapping any of the other thirteen would still compile.
                    string message = service.ProposalSubCategoryCreate(request.CategoryId, request.CategoryCode, request.TypeName,
                        request.Definition, request.IsAbstract, request.Aliases, request.IdFeatureCatalogue, request.DefsrcDate,
                        request.DefsrcDateType, request.DefsrcEdition, request.DefsrcOrganisationName, request.DefsrcRole, request.DefsrcOtherCitationDetails,
                        request.ProposalType, request.ProposalStatus, request.IdUser);

                    // A non-empty or null result still yields State 0; only Message shows the
                    // difference.
                    if (message == string.Empty)
                    {
                        return new ProposalSubCategoryCreateResponse()
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new ProposalSubCategoryCreateResponse()
                        {
                            State = 0,
                            Message = message
                        };
                    }
                }
                else
                {
                    return new ProposalSubCategoryCreateResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                return new ProposalSubCategoryCreateResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }       
    }
}
