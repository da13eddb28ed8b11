/*
 * Passes a definition-source create request's citation fields to ReferenceService, then reads the
 * stored record back by Id so the reply can carry it. A successful create gives State 0, an empty
 * Message and the record. If the create returns text, the reply has State 0 and that text. A null
 * request or any exception gives State -1.
 */
using System;
using System.Collections.Generic;

using ServiceStack.ServiceInterface;

using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class DefinitionSourceCreateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(DefinitionSourceCreate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService referenceService = new ReferenceService();

                    // Failures of the create come back as returned text rather than as an
                    // exception, and an empty string counts as success.
                    string result = referenceService.DefinitionSourceCreate(request.Id, request.Date, request.DateType, request.Edition,
                        request.OrganisationName, request.Role, request.OtherCitationDetails, request.IdFeatureCatalog);

                    if (result == string.Empty)
                    {
                        // Looks the record up by the same Id, with no search field or value and
                        // zero paging, and the reply takes the first list entry.
                        IList<DefinitionSourceModel> definitionSources = referenceService.DefinitionSourceRetrieve(request.Id, null, null, 0, 0);

                        return new DefinitionSourceCreateResponse()
                        {
                            State = 0,
                            Message = string.Empty,
                            DefinitionSource = definitionSources[0]
                        };
                    }

                    // State stays 0 here, so a caller tells this outcome from success only by the
                    // non-empty Message.
                    return new DefinitionSourceCreateResponse()
                    {
                        State = 0,
                        Message = result
                    };
                }

                return new DefinitionSourceCreateResponse()
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                return new DefinitionSourceCreateResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }
    }
}
