/*
 * Answers a search by type and value with one page of results plus a total count, drawn from two
 * calls to ReferenceService. The page rows are copied into SearchResultModel items whose null text
 * fields become empty strings, then wrapped in an ArrayOfSearchResultModel. State is 0 for every
 * answered request, including an empty page, and -1 for a null request or any exception.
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
    /// Kugi search retrieve service
    /// </summary>
    public class KugiSearchRetrieveService : ServiceStack.ServiceInterface.Service
    {
        public object Any(KugiSearchRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    // The first call's Count is read directly, so a null list from it throws, and
                    // the catch block turns that into State -1.
                    var kugiService = new ReferenceService();

                    // The count is taken from the same SearchType and SearchValue as the page
                    // query, unpaged, so the two are computed under the same filters.
                    var recordCount = kugiService.KugiSearchRetrieve(request.SearchType, request.SearchValue, 0, 0).Count;

                    // This call uses the caller's CurrentPage and RecordPerPage, so the length of
                    // its list is the size of the page and not the total.
                    var searchResults = kugiService.KugiSearchRetrieve(request.SearchType, request.SearchValue,
                        request.CurrentPage, request.RecordPerPage);

                    // If the page comes back null or empty, RecordCount is reported as 0 no matter
                    // what the unpaged count above was.
                    if ((searchResults != null) && (searchResults.Count > 0))
                    {
                        // Each of the eight text fields has null replaced with an empty string, so
                        // in this reply none of them reach the client as null.
                        var result = new ArrayOfSearchResultModel(searchResults.Select(x => new SearchResultModel
                        {
                            Code = (x.Code == null) ? string.Empty : x.Code,
                            Name = (x.Name == null) ? string.Empty : x.Name,
                            Description = (x.Description == null) ? string.Empty : x.Description,
                            Definition = (x.Definition == null) ? string.Empty : x.Definition,
                            Alias = (x.Alias == null) ? string.Empty : x.Alias,
                            ValueMeasurementUnit = (x.ValueMeasurementUnit == null) ? string.Empty : x.ValueMeasurementUnit,
                            ValueType = (x.ValueType == null) ? string.Empty : x.ValueType,
                            Url = (x.Url == null) ? string.Empty : x.Url
                        }));

                        return new KugiSearchRetrieveResponse
                        {
                            State = 0,
                            Message = string.Empty,
                            RecordCount = recordCount,
                            SearchResults = result
                        };
                    }

                    return new KugiSearchRetrieveResponse
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = 0,
                        SearchResults = new ArrayOfSearchResultModel()
                    };
                }

                // Only a null request body reaches this reply; it carries no RecordCount or
                // SearchResults.
                return new KugiSearchRetrieveResponse
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                return new KugiSearchRetrieveResponse
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }
    }
}
