/*
 * Handles a definition-source retrieval. It asks ReferenceService for the number of matches and
 * for the records of the requested page, then copies each record into a DefinitionSourceModel,
 * turning null text fields into empty strings. The result, or an empty list, is wrapped in a
 * response with State 0. A null request or any exception yields State -1 with a message and no
 * list.
 */
using System;
using System.Linq;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class DefinitionSourceRetrieveService : ServiceStack.ServiceInterface.Service
    {
        /// <summary>
        /// ServiceStack sends DefinitionSourceRetrieve requests of any HTTP verb to this Any
        /// method.
        /// </summary>
        public object Any(DefinitionSourceRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // The count call gets the same id and search filters but not CurrentPage or
                    // RecordPerPage, so RecordCount does not depend on the page asked for.
                    var recordCount = service.DefinitionSourceRetrieveRecordCount(request.Id, request.SearchField, request.SearchValue);
                    var defSrcs = service.DefinitionSourceRetrieve(request.Id, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);
                    // A null result and an empty list both lead to the empty-list reply, whose
                    // RecordCount is 0 whatever the count call returned.
                    if (defSrcs != null && defSrcs.Count > 0)
                    {
                        // Null text fields become empty strings so clients get empty text rather
                        // than null; Id and FeatureCatalog are copied unchanged.
                        var arrayOfDefinitionSourceModel = new ArrayOfDefinitionSourceModel(defSrcs.Select(x => new DefinitionSourceModel
                        {
                            Id = x.Id,
                            Date = x.Date == null ? string.Empty : x.Date,
                            DateType = x.DateType == null ? string.Empty : x.DateType,
                            Edition = x.Edition == null ? string.Empty : x.Edition,
                            OrganisationName = x.OrganisationName == null ? string.Empty : x.OrganisationName,
                            Role = x.Role == null ? string.Empty : x.Role,
                            OtherCitationDetails = x.OtherCitationDetails == null ? string.Empty : x.OtherCitationDetails,
                            FeatureCatalog = x.FeatureCatalog
                        }));

                        return new DefinitionSourceRetrieveResponse()
                        {
                            State = 0,
                            Message = string.Empty,
                            RecordCount = recordCount,
                            DefinitionSources = arrayOfDefinitionSourceModel
                        };
                    }
                    else
                    {
                        return new DefinitionSourceRetrieveResponse()
                        {
                            State = 0,
                            Message = string.Empty,
                            RecordCount = 0,
                            DefinitionSources = new ArrayOfDefinitionSourceModel()
                        };
                    }
                }
                else
                {
                    // A null request is answered rather than thrown, with State -1 and a fixed
                    // message.
                    return new DefinitionSourceRetrieveResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                // An exception from counting, retrieval or mapping becomes State -1 with its
                // message, leaving RecordCount 0 and DefinitionSources null.
                return new DefinitionSourceRetrieveResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }        
    }
}
