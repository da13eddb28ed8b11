/*
 * Handles InstitutionCreate requests sent with any HTTP verb by passing the request's institution
 * and contact fields to ReferenceService.InstitutionCreate and wrapping the returned text in an
 * InstitutionCreateResponse. When the call returns, State is 0 and its text becomes Message; a
 * null request or any exception gives State -1.
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;
using System;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class InstitutionCreateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(InstitutionCreate request)
        {
            try
            {
                if (request != null)
                {
                    // A new ReferenceService is built for each request, so no state is shared
                    // between calls.
                    IReferenceService service = new ReferenceService();
                    // Arguments are positional, so their order must follow the InstitutionCreate
                    // parameter list exactly.
                    string message = service.InstitutionCreate(request.IdInstitutionType, request.Name,
                                                                request.Address1, request.Address2, request.City, request.PostalCode,
                                                                request.TelpHp, request.Fax, request.Website, request.Email,
                                                                request.Description, request.ContactPerson, request.ContactPersonRole, request.ContactPersonTelp);

                    return new InstitutionCreateResponse { State = 0, Message = message };
                }
                else
                {
                    return new InstitutionCreateResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions become a normal response carrying ex.Message, so callers must read
                // State rather than wait for an HTTP error.
                return new InstitutionCreateResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
