/*
 * ServiceStack handler that answers a SubCategoryRetrieve request with one page of subcategories
 * and a match count. It follows the same pattern as the feature retrieval: a null check, then two
 * ReferenceService calls with identical filters, one for the count and one for the page. A
 * projection then turns null strings into empty ones. Any exception is returned as State -1 with
 * its message.
 */
using System;
using System.Linq;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;

namespace JALVIREN.KUGI2015.Http.Services
{
	public class SubCategoryRetrieveService : ServiceStack.ServiceInterface.Service
	{
		public object Any(SubCategoryRetrieve request)
		{
			try
			{
				return request != null ? GetSubCategoryRetrieve(request) : new SubCategoryRetrieveResponse
				{
					State = -1,
					Message = "Invalid request"
				};
			}
			catch (Exception ex)
			{
				return new SubCategoryRetrieveResponse
				{
					State = -1,
					Message = ex.Message
				};
			}
		}

		/// <summary>
		/// Unlike the feature lookup, the filters here stop at category and subcategory codes plus
		/// the search field and value, with no feature code.
		/// </summary>
		private static SubCategoryRetrieveResponse GetSubCategoryRetrieve(SubCategoryRetrieve request)
		{
			IReferenceService referenceService = new ReferenceService();
			var recordCount = referenceService.SubCategoryRetrieveRecordCount(
				request.CategoryCode,
				request.SubCategoryCode,
				request.SearchField,
				request.SearchValue);
			var items = referenceService.SubCategoryRetrieve(
				request.CategoryCode,
				request.SubCategoryCode,
				request.SearchField,
				request.SearchValue,
				request.CurrentPage,
				request.RecordPerPage);
			// When the page is null or empty, State is still 0, but RecordCount is set to 0
			// whatever the count call returned, and SubCategories is an empty list.
			if (items != null && items.Count > 0)
			{
				// SubCategoryCode and the nested Features are passed through unchanged, and each
				// other string is turned into an empty string when null. The nested feature list
				// is not normalized the way the top-level fields are.
				var subCategoryItems = new ArrayOfSubCategoryModel(items.Select(x => new SubCategoryModel
				{
					SubCategoryCode = x.SubCategoryCode,
					TypeName = x.TypeName == null ? string.Empty : x.TypeName,
					Definition = x.Definition == null ? string.Empty : x.Definition,
					IsAbstract = !x.IsAbstract.HasValue ? false : x.IsAbstract,
					Aliases = x.Aliases == null ? string.Empty : x.Aliases,
					CatalogueName = x.CatalogueName == null ? string.Empty : x.CatalogueName,
					DefsrcDate = x.DefsrcDate == null ? string.Empty : x.DefsrcDate,
					DefsrcDateType = x.DefsrcDateType == null ? string.Empty : x.DefsrcDateType,
					DefsrcEdition = x.DefsrcEdition == null ? string.Empty : x.DefsrcEdition,
					DefsrcOrganisationName = x.DefsrcOrganisationName == null ? string.Empty : x.DefsrcOrganisationName,
					DefsrcRole = x.DefsrcRole == null ? string.Empty : x.DefsrcRole,
					DefsrcOtherCitationDetails = x.DefsrcOtherCitationDetails == null ? string.Empty : x.DefsrcOtherCitationDetails,
					InhRelCode = x.InhRelCode == null ? string.Empty : x.InhRelCode,
					InhRelDescription = x.InhRelDescription == null ? string.Empty : x.InhRelDescription,
					InhRelUniqueInstance = x.InhRelUniqueInstance == null ? string.Empty : x.InhRelUniqueInstance,
					InhRelName = x.InhRelName == null ? string.Empty : x.InhRelName,
					CategoryCode = x.CategoryCode == null ? string.Empty : x.CategoryCode,
					Features = x.Features
				}));
				// RecordCount reflects the whole filtered set from the count call, while
				// SubCategories holds only the requested page.
				return new SubCategoryRetrieveResponse
				{
					State = 0,
					Message = string.Empty,
					RecordCount = recordCount,
					SubCategories = subCategoryItems
				};
			}
			return new SubCategoryRetrieveResponse
			{
				State = 0,
				Message = string.Empty,
				RecordCount = 0,
				SubCategories = new ArrayOfSubCategoryModel()
			};
		}
	}
}
