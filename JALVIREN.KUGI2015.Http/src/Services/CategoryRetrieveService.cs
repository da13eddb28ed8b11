/*
 * Serves CategoryRetrieve requests through ServiceStack. For a non-null request it asks a
 * ReferenceService first for the matching count, then for one page of rows with the same filters,
 * and maps the rows into an ArrayOfCategoryModel returned with State 0. A null request or any
 * thrown exception becomes a response with State -1 and a Message.
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;
using System;
using System.Linq;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class CategoryRetrieveService : ServiceStack.ServiceInterface.Service
    {
        /// <summary>
        /// ServiceStack routes a CategoryRetrieve of any HTTP verb here; every path returns a
        /// CategoryRetrieveResponse through the Object return type.
        /// </summary>
        public Object Any(CategoryRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    // A new ReferenceService is made for each call, so this class keeps no state
                    // between requests.
                    IReferenceService service = new ReferenceService();

                    // The count call gets no paging arguments, so its total does not change with
                    // CurrentPage or RecordPerPage; with 45 matches and 10 per page, each
                    // non-empty page reports RecordCount 45.
                    int recordCount = service.CategoryRetrieveRecordCount(
                        request.CategoryCode,
                        request.SearchField,
                        request.SearchValue);

                    var result = service.CategoryRetrieve(
                        request.CategoryCode,
                        request.SearchField,
                        request.SearchValue,
                        request.CurrentPage,
                        request.RecordPerPage);

                    // A null or empty page is reported as RecordCount 0, even when the earlier
                    // count was above zero.
                    if (result != null && result.Count > 0)
                    {
                        // Null text fields become String.Empty and a null IsAbstract becomes
                        // false, so clients get empty values instead of nulls; CategoryCode and
                        // SubCategories are copied unchanged.
                        var categories = new ArrayOfCategoryModel(result.Select(x => new Model.Mapping.CategoryModel()
                        {
                            CategoryCode = x.CategoryCode,
                            TypeName = x.TypeName == null ? String.Empty : x.TypeName,
                            Definition = x.Definition == null ? String.Empty : x.Definition,
                            IsAbstract = x.IsAbstract == null ? false : x.IsAbstract,
                            Aliases = x.Aliases == null ? String.Empty : x.Aliases,
                            CatalogueName = x.CatalogueName == null ? String.Empty : x.CatalogueName,
                            DefsrcDate = x.DefsrcDate == null ? String.Empty : x.DefsrcDate,
                            DefsrcDateType = x.DefsrcDateType == null ? String.Empty : x.DefsrcDateType,
                            DefsrcEdition = x.DefsrcEdition == null ? String.Empty : x.DefsrcEdition,
                            DefsrcOrganisationName = x.DefsrcOrganisationName == null ? String.Empty : x.DefsrcOrganisationName,
                            DefsrcRole = x.DefsrcRole == null ? String.Empty : x.DefsrcRole,
                            DefsrcOtherCitationDetails = x.DefsrcOtherCitationDetails == null ? String.Empty : x.DefsrcOtherCitationDetails,
                            SubCategories = x.SubCategories
                        }));

                        return new CategoryRetrieveResponse()
                        {
                            State = 0,
                            Message = String.Empty,
                            RecordCount = recordCount,
                            Categories = categories
                        };
                    }
                    else
                    {
                        return new CategoryRetrieveResponse()
                        {
                            State = 0,
                            Message = String.Empty,
                            RecordCount = 0,
                            Categories = new ArrayOfCategoryModel()
                        };
                    }
                }

                else
                {
                    // RecordCount and Categories are not assigned here, so RecordCount stays 0.
                    return new CategoryRetrieveResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                // An exception from either service call or the mapping is caught and only its
                // Message is sent back, so the caller gets a normal response instead of a thrown
                // error.
                var response = new CategoryRetrieveResponse()
                {
                    State = -1,
                    Message = ex.Message
                };

                return response;
            }
        }
    }
}
