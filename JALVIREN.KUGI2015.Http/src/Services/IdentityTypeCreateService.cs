/*
 * Creates an identity type from the request's Description through ReferenceService. Whatever
 * string that call returns goes back as Message with State 0, while a null request or an exception
 * gives State -1.
 */
namespace JALVIREN.KUGI2015.Http.Services
{
    using System;

    using ServiceStack.ServiceInterface;

    using JALVIREN.KUGI2015.Http.Operations;
    using JALVIREN.KUGI2015.Http.Types;
    using JALVIREN.KUGI2015.Service;

    public class IdentityTypeCreateService : Service
    {
        public Object Any(IdentityTypeCreate request)
        {
            if (request == null)
                return new IdentityTypeCreateResponse() { State = -1, Message = "Invalid request" };

            try
            {
                var service = new ReferenceService();
                // The returned text is passed on unchanged and is not checked for an error string.
                var result = service.IdentityTypeCreate(request.Description);

                return new IdentityTypeCreateResponse()
                {
                    State = 0,
                    Message = result
                };
            }
            catch (Exception ex)
            {
                return new IdentityTypeCreateResponse() { State = -1, Message = ex.Message };
            }
        }
    }
}
