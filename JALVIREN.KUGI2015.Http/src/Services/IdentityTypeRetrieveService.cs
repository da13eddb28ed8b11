/*
 * Answers an IdentityTypeRetrieve request with one page of identity types and a record count. A
 * new ReferenceService is built on each call. It is asked first for the count, using the id and
 * search filters, and then for the page, using the same filters plus CurrentPage and
 * RecordPerPage. The rows are copied into IdentityTypeModel items inside an
 * ArrayOfIdentityTypeModel. A null request or any thrown exception yields State -1 with a message;
 * every other path yields State 0.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Service;
using System.Linq;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class IdentityTypeRetrieveService : ServiceStack.ServiceInterface.Service
    {

        public object Any(IdentityTypeRetrieve request)
        {
            try
            {

                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // The count call gets no paging values, so it is not limited to the requested
                    // page; the page call below adds CurrentPage and RecordPerPage to the same
                    // filters.
                    int recordCount = service.IdentityTypeRetrieveRecordCount(request.IdIdentityType, request.SearchField, request.SearchValue);
                    var list = service.IdentityTypeRetrieve(request.IdIdentityType, request.SearchField, request.SearchValue,
                                                                        request.CurrentPage, request.RecordPerPage);
                    

                    // A null or empty page reports RecordCount 0 and an empty array, not null,
                    // even when the earlier count was non-zero, for example when the page lies
                    // past the end.
                    if (list != null && list.Count > 0)
                    {
                        var array = new ArrayOfIdentityTypeModel(list.Select(x => new IdentityTypeModel
                        {
                            IdIdentityType = x.IdIdentityType,
                            Description = x.Description
                        }));

                        return new IdentityTypeRetrieveResponse { State = 0, Message = string.Empty, RecordCount = recordCount, IdentityTypes = array };
                    }
                    else
                    {
                        //empty
                        return new IdentityTypeRetrieveResponse { State = 0, Message = string.Empty, RecordCount = 0, IdentityTypes = new ArrayOfIdentityTypeModel() };
                    }                    

                }
                else
                {
                    return new IdentityTypeRetrieveResponse { State = -1, Message = "Invalid request" };
                }

            }
            catch (Exception e)
            {
                // The exception text goes straight to the client as Message.
                return new IdentityTypeRetrieveResponse {State = -1, Message = e.Message};
            }
        }
    }
}
