/*
 * Handles UserCreate requests by passing the account, identity and institution fields to
 * ReferenceService.UserCreate and wrapping its returned text in a UserCreateResponse. A null
 * request or any exception gives State -1.
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Service;
using System;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class UserCreateService : ServiceStack.ServiceInterface.Service
    {
        public object Any(UserCreate request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService userService = new ReferenceService();
                    // Ten positional arguments; their order must match the UserCreate parameter
                    // list, since reordering them would shift values into the wrong fields.
                    string errorMessage = userService.UserCreate(request.Username, request.Password, request.Email, request.Fullname, 
                                        request.IdIdentityType, request.OtherIdentityType, request.IdentityNumber, 
                                        request.IdInstitution, request.OtherInstitution, request.Description);

                    // State stays 0 in both branches; only Message differs. A null result is not
                    // equal to string.Empty, so it takes the else branch and yields a null
                    // Message.
                    if (errorMessage == string.Empty)
                        return new UserCreateResponse { State = 0, Message = string.Empty };
                    else
                        return new UserCreateResponse { State = 0, Message = errorMessage };
                }
                else
                {
                    return new UserCreateResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (System.Exception ex)
            {
                return new UserCreateResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
