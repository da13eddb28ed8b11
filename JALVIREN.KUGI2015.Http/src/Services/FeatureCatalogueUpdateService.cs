/*
 * Applies a feature catalogue update. The request's id and fields, from scope and version through
 * contact details to language, are handed to ReferenceService.FeatureCatalogueUpdate, and the
 * string it returns becomes the reply message. Either way the reply has State 0; only a null
 * request or an exception gives State -1.
 */
using System;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class FeatureCatalogueUpdateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(FeatureCatalogueUpdate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // Arguments are positional, so this order must stay in step with the service
                    // method's parameter list.
                    string message = service.FeatureCatalogueUpdate(request.Id, request.Scope, request.FieldApplication,
                        request.VersionNumber, request.VersionDate, request.IndividualName, request.OrganisationName, request.PhoneVoice,
                        request.PhoneFacsimile, request.DeliveryPoint, request.City, request.AdministrativeArea, request.PostalCode,
                        request.Country, request.ElectronicMailAddress, request.Role, request.FunctionalLanguage);

                    // An empty string gives an empty Message. Any other text is returned in
                    // Message while State stays 0, so callers must check Message as well as State.
                    // A null result takes the second branch and gives a null Message.
                    if (message == string.Empty)
                    {
                        return new FeatureCatalogueUpdateResponse()
                        {
                            State = 0,
                            Message = string.Empty
                        };
                    }
                    else
                    {
                        return new FeatureCatalogueUpdateResponse()
                        {
                            State = 0,
                            Message = message
                        };
                    }
                }
                else
                {
                    return new FeatureCatalogueUpdateResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                return new FeatureCatalogueUpdateResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }                
    }
}
