/*
 * Creates an institution type from the request's Description through ReferenceService. The string
 * that call returns goes back as Message with State 0, while a null request or an exception gives
 * State -1.
 */
namespace JALVIREN.KUGI2015.Http.Services
{
    using System;

    using ServiceStack.ServiceInterface;

    using JALVIREN.KUGI2015.Http.Operations;
    using JALVIREN.KUGI2015.Http.Types;
    using JALVIREN.KUGI2015.Service;

    public class InstitutionTypeCreateService : Service
    {
        public Object Any(InstitutionTypeCreate request)
        {
            if (request == null)
                return new InstitutionTypeCreateResponse() { State = -1, Message = "Invalid request" };

            try
            {
                var service = new ReferenceService();
                // The result text is passed through unchanged, so callers must read Message to
                // learn what the create call reported.
                var result = service.InstitutionTypeCreate(request.Description);

                return new InstitutionTypeCreateResponse()
                {
                    State = 0,
                    Message = result
                };
            }
            catch (Exception ex)
            {
                return new InstitutionTypeCreateResponse() { State = -1, Message = ex.Message };
            }
        }
    }
}
