/*
 * Handles a feature-catalogue delete by passing the request Id to ReferenceService and turning the
 * returned text into a FeatureCatalogueDeleteResponse. An empty string gives State 0 with an empty
 * Message, and any other text gives State 0 with that text. A null request or any thrown exception
 * gives State -1.
 */
using System;

using ServiceStack.ServiceInterface;

using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class FeatureCatalogueDeleteService : ServiceStack.ServiceInterface.Service
    {
        public object Any(FeatureCatalogueDelete request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService referenceService = new ReferenceService();

                    string result = referenceService.FeatureCatalogueDelete(request.Id);

                    if (result == string.Empty)
                    {
                        return new FeatureCatalogueDeleteResponse()
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }

                    // Both branches without an exception return State 0, and only Message shows
                    // whether the delete reported a problem.
                    return new FeatureCatalogueDeleteResponse()
                    {
                        State = 0,
                        Message = result
                    };
                }

                return new FeatureCatalogueDeleteResponse()
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                // Catching every exception keeps the endpoint returning a response object, with
                // the exception's text as Message.
                return new FeatureCatalogueDeleteResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }
    }
}
