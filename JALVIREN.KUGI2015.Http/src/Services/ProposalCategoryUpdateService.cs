/*
 * Handles a proposal-category update through ServiceStack's Any method. The request's fields go,
 * in declaration order, to a new ReferenceService, whose returned string becomes the Message. A
 * null request or a thrown exception gives State -1; otherwise State is 0.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;

namespace JALVIREN.KUGI2015.Http.Services
{
    /// <summary>
    /// Declared without an access modifier, so this class is internal, unlike the sibling update
    /// services.
    /// </summary>
    class ProposalCategoryUpdateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalCategoryUpdate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();
                    // Fifteen arguments are passed by position, and their order must match the
                    // ProposalCategoryUpdate parameters of IReferenceService.
                    var result = service.ProposalCategoryUpdate(request.CategoryId, request.TypeName, request.Definition, request.IsAbstract,
                        request.Aliases, request.IdFeatureCatalogue, request.DefsrcDate, request.DefsrcDateType,
                        request.DefsrcEdition, request.DefsrcOrganisationName, request.DefsrcRole,
                        request.DefsrcOtherCitationDetails, request.ProposalType, request.ProposalStatus, request.IdUser);

                    // Both branches report State 0. The returned text, including null, is copied
                    // into Message.
                    if (result == string.Empty)
                        return new ProposalCategoryUpdateResponse { State = 0, Message = string.Empty };
                    else
                        return new ProposalCategoryUpdateResponse { State = 0, Message = result };
                }
                else
                {
                    return new ProposalCategoryUpdateResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (Exception ex)
            {
                return new ProposalCategoryUpdateResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
