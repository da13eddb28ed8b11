/*
 * Answers UserRetrieve queries by asking ReferenceService first for the count of users matching
 * IdUser, SearchField and SearchValue, then for one page of them chosen by CurrentPage and
 * RecordPerPage. Each returned UserModel is copied into a new one, with null text fields replaced
 * by empty strings and a status label taken from UserStatus, and the copies are wrapped in an
 * ArrayOfUserModel. A null or empty page gives State 0, RecordCount 0 and an empty list; a null
 * request or any exception gives State -1 with no list.
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class UserRetrieveService : ServiceStack.ServiceInterface.Service
    {
        public object Any(UserRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService referenceService = new ReferenceService();
                    // The count call uses the same filters as the page call but no paging values,
                    // so its result serves as the total behind RecordCount.
                    int recordCount = referenceService.UserRetrieveRecordCount(request.IdUser, request.SearchField, request.SearchValue);
                    IList<Model.Mapping.UserModel> userModels = referenceService.UserRetrieve(request.IdUser, request.SearchField, request.SearchValue,
                                                                                            request.CurrentPage, request.RecordPerPage);
                    // A null list and an empty list both take the else branch. If the count is
                    // nonzero but the requested page holds no rows, RecordCount is still reported
                    // as 0.
                    if (userModels != null && userModels.Count > 0)
                    {
                        // IdUser, Username, Password, Email and Fullname are copied unchanged, so
                        // a null there stays null; the other text fields swap null for
                        // string.Empty. UserStatusDescription is rebuilt from UserStatus: 1 gives
                        // "Aktif", and any other value, such as 0 or 2, gives "Tidak Aktif".
                        ArrayOfUserModel items = new ArrayOfUserModel(userModels.Select(x => new Model.Mapping.UserModel()
                                                                                                        {
                                                                                                            IdUser = x.IdUser,
                                                                                                            Username = x.Username,
                                                                                                            Password = x.Password,
                                                                                                            Email = x.Email,
                                                                                                            Fullname = x.Fullname,
                                                                                                            IdIdentityType = x.IdIdentityType == null ?  string.Empty : x.IdIdentityType,
                                                                                                            IdentityTypeDescription = x.IdentityTypeDescription == null ? string.Empty : x.IdentityTypeDescription,
                                                                                                            OtherIdentityType = x.OtherIdentityType == null ? string.Empty : x.OtherIdentityType,
                                                                                                            IdentityNumber = x.IdentityNumber == null ? string.Empty : x.IdentityNumber,
                                                                                                            IdInstitution = x.IdInstitution == null ? string.Empty : x.IdInstitution,
                                                                                                            InstitutionName = x.InstitutionName == null ? string.Empty : x.InstitutionName,
                                                                                                            OtherInstitution = x.OtherInstitution == null ? string.Empty : x.OtherInstitution,
                                                                                                            Description= x.Description == null ? string.Empty : x.Description , 
                                                                                                            UserStatus = x.UserStatus, 
                                                                                                            UserStatusDescription = x.UserStatus == 1 ? "Aktif" : "Tidak Aktif"
                                                                                                        }));
                        // RecordCount comes from the count call, not items.Count; with 45 matches
                        // and 10 per page, items holds at most 10 while RecordCount is 45.
                        return new UserRetrieveResponse { State = 0, Message = string.Empty, RecordCount = recordCount, Users = items };
                    }
                    else
                    {
                        // An empty ArrayOfUserModel is sent instead of null, so both success paths
                        // carry a list.
                        return new UserRetrieveResponse { State = 0, Message = string.Empty, RecordCount = 0, Users = new ArrayOfUserModel() };
                    }
                }
                else
                {
                    // Users is left unset here and in the catch below, unlike the two success
                    // paths.
                    return new UserRetrieveResponse { State = -1, Message = "Invalid request" };
                }
            }
            catch (System.Exception ex)
            {
                return new UserRetrieveResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
