/*
 * Handles a ProposalAttributeCreate request. It forwards twenty request values to a new
 * ReferenceService, in this order: the parent category, subcategory and feature ids and codes; the
 * attribute's definition, cardinality, code, measurement unit and value type; the
 * definition-source details; and the proposal's type, status and user. The service's message is
 * returned with State 0. A null request or any exception returns State -1.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalAttributeCreateService : ServiceStack.ServiceInterface.Service
    {

        public object Any(ProposalAttributeCreate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // The arguments are positional. Reordering them, or a change to the service
                    // signature, would send values into the wrong parameters, and adjacent
                    // parameters of the same type would swap with no compile error.
                    string message = service.ProposalAttributeCreate(request.CategoryId, request.CategoryCode,
                                                                    request.SubCategoryId, request.SubCategoryCode,
                                                                    request.FeatureId, request.FeatureCode,
                                                                    request.Definition, request.Cardinality,
                                                                    request.Code, request.ValueMeasurementUnit,
                                                                    request.ValueType, request.DefsrcDate,
                                                                    request.DefsrcDateType, request.DefsrcEdition,
                                                                    request.DefsrcOrganisationName, request.DefsrcRole,
                                                                    request.DefsrcOtherCitationDetails, request.ProposalType,
                                                                    request.ProposalStatus, request.IdUser);
                                                                    
                    // Both branches yield State 0 and echo the service message, so a non-empty
                    // message does not change State.
                    if (message == string.Empty)
                    {
                        return new ProposalAttributeCreateResponse
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new ProposalAttributeCreateResponse
                        {
                            State = 0,
                            Message = message
                        };
                    }

                }
                else
                {
                    // The null check is the only validation here; field contents are left to the
                    // service.
                    return new ProposalAttributeCreateResponse() { State = -1, Message = "Invalid request" };
                }

            }
            catch (Exception e)
            {
                // Any exception from constructing the service or from the call ends here as State
                // -1 carrying the exception text.
                return new ProposalAttributeCreateResponse() { State = -1, Message = e.Message };
            }
        }
    }
}
