/*
 * Looks up the listed values for one AttributeId through a new ReferenceService and returns them
 * as ListedValueModel items in an ArrayOfListedValueModel. A null or empty lookup gives State 0
 * with an empty list, while a null request or any exception gives State -1 with the reason in
 * Message.
 */
using System;
using System.Linq;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;

namespace JALVIREN.KUGI2015.Http.Services
{
    /// <summary>
    /// Listed value retrieve service
    /// </summary>
    public class ListedValueRetrieveService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ListedValueRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    var kugiService = new ReferenceService();

                    // AttributeId is passed on without any check here.
                    var listedValues = kugiService.ListedValueRetrieve(request.AttributeId);
                    if ((listedValues != null) && (listedValues.Count > 0))
                    {
                        // Unlike the search and category services, these fields are copied as they
                        // are, so a null Code, CodeDetail, Label or Definition stays null in the
                        // reply.
                        var result = new ArrayOfListedValueModel(listedValues.Select(x => new ListedValueModel
                        {
                            Code = x.Code,
                            CodeDetail = x.CodeDetail,
                            Label = x.Label,
                            Definition = x.Definition
                        }));

                        return new ListedValueRetrieveResponse
                        {
                            State = 0,
                            Message = string.Empty,
                            ListedValues = result
                        };
                    }

                    return new ListedValueRetrieveResponse
                    {
                        State = 0,
                        Message = string.Empty,
                        ListedValues = new ArrayOfListedValueModel()
                    };
                }

                // Only a null request reaches this reply, and it carries no ListedValues
                // collection.
                return new ListedValueRetrieveResponse
                {
                    State = -1,
                    Message = "Invalid request"
                };

            }
            catch (Exception ex)
            {
                return new ListedValueRetrieveResponse
                {
                    State = -1,
                    Message = (ex).Message
                };
            }
        }
    }
}
