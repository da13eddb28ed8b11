/*
 * ServiceStack handler that answers a FeatureRetrieve request with one page of features and a
 * match count. Any rejects a null request, then GetFeatureRetrieve queries ReferenceService twice
 * with the same category, subcategory, feature and search filters: once for the count and once for
 * the page picked by CurrentPage and RecordPerPage. Each result is copied into a FeatureModel with
 * null strings replaced by empty ones. Any exception becomes a State -1 response carrying the
 * exception message.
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
    public class FeatureRetrieveService : ServiceStack.ServiceInterface.Service
    {
        public object Any(FeatureRetrieve request)
        {
            try
            {
                return request != null ? GetFeatureRetrieve(request) : new FeatureRetrieveResponse
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                return new FeatureRetrieveResponse
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Static and stateless: a fresh ReferenceService is created on every call, so nothing is
        /// shared between requests.
        /// </summary>
        private static FeatureRetrieveResponse GetFeatureRetrieve(FeatureRetrieve request)
        {
            IReferenceService referenceService = new ReferenceService();
            // The count call gets the filters but not CurrentPage or RecordPerPage, so its value
            // does not depend on which page is asked for.
            var recordCount = referenceService.FeatureRetrieveRecordCount(
                request.CategoryCode,
                request.SubCategoryCode,
                request.FeatureCode,
                request.SearchField,
                request.SearchValue);
            var items = referenceService.FeatureRetrieve(
                request.CategoryCode,
                request.SubCategoryCode,
                request.FeatureCode,
                request.SearchField,
                request.SearchValue,
                request.CurrentPage,
                request.RecordPerPage);
            // A null or empty page returns State 0 with RecordCount forced to 0 and an empty list,
            // discarding the count obtained above.
            if (items != null && items.Count > 0)
            {
                // Each source item is projected into a new FeatureModel. FeatureCode and
                // Attributes are copied as they are, and every other string property is replaced
                // by an empty string when null, so clients get empty text instead of null for
                // those fields.
                var featureItems = new ArrayOfFeatureModel(items.Select(x => new FeatureModel
                {
                    FeatureCode = x.FeatureCode,
                    TypeName = x.TypeName == null ? string.Empty : x.TypeName,
                    Definition = x.Definition == null ? string.Empty : x.Definition,
                    IsAbstract = !x.IsAbstract.HasValue ? false : x.IsAbstract,
                    Aliases = x.Aliases == null ? string.Empty : x.Aliases,
                    CatalogueName = x.CatalogueName == null ? string.Empty : x.CatalogueName,
                    DefsrcDate = x.DefsrcDate == null ? string.Empty : x.DefsrcDate,
                    DefsrcDateType = x.DefsrcDateType == null ? string.Empty : x.DefsrcDateType,
                    DefsrcEdition = x.DefsrcEdition == null ? string.Empty : x.DefsrcEdition,
                    DefsrcOrganisationName =
                        x.DefsrcOrganisationName == null ? string.Empty : x.DefsrcOrganisationName,
                    DefsrcRole = x.DefsrcRole == null ? string.Empty : x.DefsrcRole,
                    DefsrcOtherCitationDetails =
                        x.DefsrcOtherCitationDetails == null ? string.Empty : x.DefsrcOtherCitationDetails,
                    InhRelCode = x.InhRelCode == null ? string.Empty : x.InhRelCode,
                    InhRelDescription = x.InhRelDescription == null ? string.Empty : x.InhRelDescription,
                    InhRelUniqueInstance = x.InhRelUniqueInstance == null ? string.Empty : x.InhRelUniqueInstance,
                    InhRelName = x.InhRelName == null ? string.Empty : x.InhRelName,
                    CategoryCode = x.CategoryCode == null ? string.Empty : x.CategoryCode,
                    SubCategoryCode = x.SubCategoryCode == null ? string.Empty : x.SubCategoryCode,
                    Attributes = x.Attributes
                }));
                // RecordCount comes from the separate count call, so it can be larger than
                // Features.Count. For example, 45 matches with RecordPerPage 10 would give at most
                // 10 features but a count of 45.
                return new FeatureRetrieveResponse
                {
                    State = 0,
                    Message = string.Empty,
                    RecordCount = recordCount,
                    Features = featureItems
                };
            }
            return new FeatureRetrieveResponse
            {
                State = 0,
                Message = string.Empty,
                RecordCount = 0,
                Features = new ArrayOfFeatureModel()
            };
        }
    }
}
