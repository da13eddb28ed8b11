/*
 * ServiceStack handler that forwards the fields of a DefinitionSourceUpdate request to
 * ReferenceService.DefinitionSourceUpdate. It wraps the returned string in a
 * DefinitionSourceUpdateResponse. Exceptions thrown while doing so are caught and turned into a
 * State -1 response holding the exception text, so they do not escape the handler.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;

namespace JALVIREN.KUGI2015.Http.Services
{
	public class DefinitionSourceUpdateService : ServiceStack.ServiceInterface.Service
	{
		public object Any(DefinitionSourceUpdate request)
		{
			try
			{
			    // A null request skips the service call and returns State -1 with a fixed message.
			    if (request != null)
			    {
			        IReferenceService referenceService = new ReferenceService();
			        var returnMessage = referenceService.DefinitionSourceUpdate(
			            request.Id,
			            request.Date,
			            request.DateType,
			            request.Edition,
			            request.OrganisationName,
			            request.Role,
			            request.OtherCitationDetails,
			            request.IdFeatureCatalog);
			        // Both branches set State 0. An empty return string gives an empty Message,
			        // and any other text is passed through as Message, so a caller has to read
			        // Message rather than State to see what the service reported.
			        return returnMessage == string.Empty ? new DefinitionSourceUpdateResponse
			        {
			            State = 0,
			            Message = string.Empty
			        } : new DefinitionSourceUpdateResponse
			        {
			            State = 0,
			            Message = returnMessage
			        };
			    }
			    return new DefinitionSourceUpdateResponse
			    {
			        State = -1,
			        Message = "Invalid request"
			    };
			}
			catch (Exception ex)
			{
			    return new DefinitionSourceUpdateResponse
			    {
			        State = -1,
			        Message = ex.Message
			    };
			}
		}
	}
}
