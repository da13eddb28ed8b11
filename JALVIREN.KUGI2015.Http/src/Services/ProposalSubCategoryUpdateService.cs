/*
 * Handles a ProposalSubCategoryUpdate request. It passes seventeen values to a new
 * ReferenceService: the subcategory id, the parent category id and code, the type name,
 * definition, abstract flag, aliases, feature catalogue id, the six definition-source fields, and
 * the proposal type, status and user. The returned message is echoed with State 0. A null request
 * or any exception yields State -1.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalSubCategoryUpdateService : ServiceStack.ServiceInterface.Service
    {

        public object Any(ProposalSubCategoryUpdate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // The subcategory id leads the positional list, followed by the parent
                    // category id and code. The order must track the service method's parameters,
                    // or values will be bound to the wrong ones without warning.
                    string message = service.ProposalSubCategoryUpdate(request.SubCategoryId, request.CategoryId,
                                                                request.CategoryCode, request.TypeName, 
                                                                request.Definition, request.IsAbstract, 
                                                                request.Aliases, request.IdFeatureCatalogue,
                                                                request.DefsrcDate, request.DefsrcDateType, 
                                                                request.DefsrcEdition, request.DefsrcOrganisationName,
                                                                request.DefsrcRole, request.DefsrcOtherCitationDetails, 
                                                                request.ProposalType, request.ProposalStatus, 
                                                                request.IdUser);
                                                                

                    // Both branches give State 0; a non-empty message from the service reaches the
                    // client only through Message.
                    if (message == string.Empty)
                    {
                        return new ProposalSubCategoryUpdateResponse
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new ProposalSubCategoryUpdateResponse
                        {
                            State = 0,
                            Message = message
                        };
                    }

                }
                else
                {
                    // The null request is the only case rejected before the service is created.
                    return new ProposalSubCategoryUpdateResponse() { State = -1, Message = "Invalid request" };
                }

            }
            catch (Exception e)
            {
                // Any exception from the service is reported as State -1 with its text.
                return new ProposalSubCategoryUpdateResponse() { State = -1, Message = e.Message };
            }
        }
    }
}
