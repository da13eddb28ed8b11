/*
 * Applies a user update by passing the request's fields to ReferenceService.UserUpdate and
 * returning its text result in Message. A null request or any exception yields State -1 with a
 * message.
 */
namespace JALVIREN.KUGI2015.Http.Services
{
    using System;

    using ServiceStack.ServiceInterface;

    using JALVIREN.KUGI2015.Http.Operations;
    using JALVIREN.KUGI2015.Http.Types;
    using JALVIREN.KUGI2015.Service;

    public class UserUpdateService : Service
    {
        public Object Any(UserUpdate request)
        {
            if (request == null)
                return new UserUpdateResponse() { State = -1, Message = "Invalid request" };

            try
            {
                var service = new ReferenceService();
                // The twelve values are passed by position, so their order must match the
                // parameter order of ReferenceService.UserUpdate.
                var result = service.UserUpdate(
                    request.IdUser,
                    request.Username,
                    request.Password,
                    request.Email,
                    request.Fullname,
                    request.IdIdentityType,
                    request.OtherIdentityType,
                    request.IdentityNumber,
                    request.IdInstitution,
                    request.OtherInstitution,
                    request.Description,
                    request.UserStatus
                );

                // Both branches reply with State 0. An empty result gives an empty Message, and
                // any other text is returned in Message, so callers must check Message rather than
                // State.
                if (result == String.Empty)
                {
                    return new UserUpdateResponse()
                    {
                        State = 0,
                        Message = String.Empty
                    };
                }
                else
                {
                    return new UserUpdateResponse()
                    {
                        State = 0,
                        Message = result
                    };
                }
            }
            catch (Exception ex)
            {
                return new UserUpdateResponse() { State = -1, Message = ex.Message };
            }
        }
    }
}
