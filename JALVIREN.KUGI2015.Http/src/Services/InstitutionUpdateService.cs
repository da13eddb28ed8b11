/*
 * Applies an institution update by passing the request's fields to
 * ReferenceService.InstitutionUpdate and returning its text result. A null request or any
 * exception yields State -1 with a message.
 */
namespace JALVIREN.KUGI2015.Http.Services
{
    using System;
    using ServiceStack.ServiceInterface;

    using JALVIREN.KUGI2015.Http.Operations;
    using JALVIREN.KUGI2015.Http.Types;
    using JALVIREN.KUGI2015.Service;

    public class InstitutionUpdateService : Service
    {
        public Object Any(InstitutionUpdate request)
        {
            if (request == null)
                return new InstitutionUpdateResponse() { State = -1, Message = "Invalid request" };

            try
            {
                var service = new ReferenceService();
                // The fifteen values are passed by position, so their order must match the
                // parameter order of ReferenceService.InstitutionUpdate.
                var result = service.InstitutionUpdate(
                    request.IdInstitution,
                    request.IdInstitutionType,
                    request.Name,
                    request.Address1,
                    request.Address2,
                    request.City,
                    request.PostalCode,
                    request.TelpHp,
                    request.Fax,
                    request.Website,
                    request.Email,
                    request.Description,
                    request.ContactPerson,
                    request.ContactPersonRole,
                    request.ContactPersonTelp
                );

                // Both branches reply with State 0. An empty result gives an empty Message, and
                // any other text is returned in Message, so State alone does not tell the two
                // cases apart.
                if (result == String.Empty)
                {
                    return new InstitutionUpdateResponse()
                    {
                        State = 0,
                        Message = String.Empty
                    };
                }
                else
                {
                    return new InstitutionUpdateResponse()
                    {
                        State = 0,
                        Message = result
                    };
                }
            }
            catch (Exception ex)
            {
                return new InstitutionUpdateResponse() { State = -1, Message = ex.Message };
            }
        }
    }
}
