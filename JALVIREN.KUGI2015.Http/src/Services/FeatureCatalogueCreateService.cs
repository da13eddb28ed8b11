/*
 * Creates a feature catalogue through the reference service, then reads it back so the response
 * can carry the stored record. A null request or any thrown exception becomes a State -1 response
 * with a message, so every path returns a FeatureCatalogueCreateResponse.
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;
using System;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class FeatureCatalogueCreateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(FeatureCatalogueCreate request)
        {
            try
            {
                // A null request skips straight to the Invalid request response below.
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    string result = service.FeatureCatalogueCreate(request.Id, request.Scope, request.FieldApplication, request.VersionNumber, request.VersionDate
                                                                                                              , request.IndividualName, request.OrganisationName, request.PhoneVoice, request.PhoneFacsimile, request.DeliveryPoint
                                                                                                              , request.City, request.AdministrativeArea, request.PostalCode, request.Country, request.ElectronicMailAddress, request.Role
                                                                                                              , request.FunctionalLanguage);

                    // An empty string from the create call is the success case. The record is then
                    // fetched again by request.Id, passing null, null, 0 and 0 for the other
                    // arguments, and the first entry is returned. If that fetch gives nothing to
                    // index, the exception lands in the catch and becomes State -1.
                    if (result == string.Empty)
                    {
                        var featureCatalogues = service.FeatureCatalogueRetrieve(request.Id, null, null, 0, 0);
                        return new FeatureCatalogueCreateResponse { State = 0, Message = string.Empty, FeatureCatalogue = featureCatalogues[0] };
                    }
                    else
                    {
                        // Non-empty text from the create call is passed back as Message, with no
                        // catalogue attached.
                        return new FeatureCatalogueCreateResponse { State = 0, Message = result  };
                    }
                }
                return new FeatureCatalogueCreateResponse { State = -1, Message = "Invalid request" };
            }
            catch (Exception ex)
            {
                return new FeatureCatalogueCreateResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
