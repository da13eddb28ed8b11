/*
 * Handles a proposal-feature update through ServiceStack's Any method. A new ReferenceService
 * receives all request fields, and its returned string is sent back as Message with State 0. A
 * null request or any exception gives State -1 with an explanatory Message.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalFeatureUpdateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalFeatureUpdate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();
                    // Nineteen arguments are passed by position, so reordering them or adding a
                    // parameter to ProposalFeatureUpdate means changing this call to match.
                    var result = service.ProposalFeatureUpdate(request.FeatureId, request.CategoryId, request.CategoryCode,
                        request.SubCategoryId, request.SubCategoryCode, request.TypeName, request.Definition, request.IsAbstract,
                        request.Aliases, request.IdFeatureCatalogue, request.DefsrcDate, request.DefsrcDateType, request.DefsrcEdition,
                        request.DefsrcOrganisationName, request.DefsrcRole, request.DefsrcOtherCitationDetails, request.ProposalType,
                        request.ProposalStatus, request.IdUser);

                    // Empty and non-empty results both give State 0. A null result misses the
                    // empty check and is returned as Message null.
                    if (result == string.Empty)
                        return new ProposalFeatureUpdateResponse { State = 0, Message = string.Empty };
                    else
                        return new ProposalFeatureUpdateResponse { State = 0, Message = result };
                }
                else
                {
                    // A null request never reaches the reference service.
                    return new ProposalFeatureUpdateResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (Exception ex)
            {
                return new ProposalFeatureUpdateResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
