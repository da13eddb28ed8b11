/*
 * Serves a paged, filtered search over proposed listed values. The request's listed-value id,
 * attribute id and code, search field and search value go to ReferenceService twice: once for a
 * total count, and once with the current page and page size for that page's rows. Each row is
 * copied into a ProposalListedValueModel, with most text fields turned from null to empty, and the
 * page is wrapped in ArrayOfProposalListedValueModel. A null request or any exception gives State
 * -1 with a message.
 */
using System;
using System.Linq;

using ServiceStack.ServiceInterface;

using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalListedValueRetrieveService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalListedValueRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService referenceService = new ReferenceService();

                    // The count call gets the same five filters as the page query but not
                    // CurrentPage or RecordPerPage, and it runs before the page is fetched.
                    int recordCount = referenceService.ProposalListedValueRetrieveRecordCount(request.ListedValueId, request.AttributeId, request.AttributeCode, request.SearchField, request.SearchValue);

                    var proposalListedValues = referenceService.ProposalListedValueRetrieve(request.ListedValueId, request.AttributeId, request.AttributeCode, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);

                    // A null list and an empty list both fall through to the empty-page reply
                    // below.
                    if (proposalListedValues != null && proposalListedValues.Count > 0)
                    {
                        // Null strings become string.Empty, so the reply carries empty values
                        // instead of nulls. ListedValueId, IdUser, ProposalType, ProposalStatus,
                        // ProposalDate and the two Description fields are copied unchanged, so a
                        // null in any of them passes through as is.
                        var arrayOfProposalListedValueModel = new ArrayOfProposalListedValueModel(proposalListedValues.Select(
                            x => new ProposalListedValueModel
                            {
                                ListedValueId = x.ListedValueId,

                                CategoryId = x.CategoryId == null ? string.Empty : x.CategoryId,
                                CategoryCode = x.CategoryCode == null ? string.Empty : x.CategoryCode,

                                SubCategoryId = x.SubCategoryId == null ? string.Empty : x.SubCategoryId,
                                SubCategoryCode = x.SubCategoryCode == null ? string.Empty : x.SubCategoryCode,

                                FeatureId = x.FeatureId == null ? string.Empty : x.FeatureId,
                                FeatureCode = x.FeatureCode == null ? string.Empty : x.FeatureCode,

                                AttributeId = x.AttributeId == null ? string.Empty : x.AttributeId,
                                AttributeCode = x.AttributeCode == null ? string.Empty : x.AttributeCode,

                                Label = x.Label == null ? string.Empty : x.Label,
                                Definition = x.Definition == null ? string.Empty : x.Definition,

                                DefsrcDate = x.DefsrcDate == null ? string.Empty : x.DefsrcDate,
                                DefsrcDateType = x.DefsrcDateType == null ? string.Empty : x.DefsrcDateType,
                                DefsrcEdition = x.DefsrcEdition == null ? string.Empty : x.DefsrcEdition,
                                DefsrcOrganisationName = x.DefsrcOrganisationName == null ? string.Empty : x.DefsrcOrganisationName,
                                DefsrcRole = x.DefsrcRole == null ? string.Empty : x.DefsrcRole,
                                DefsrcOtherCitationDetails = x.DefsrcOtherCitationDetails == null ? string.Empty : x.DefsrcOtherCitationDetails,

                                ProposalType = x.ProposalType,
                                ProposalTypeDescription = x.ProposalTypeDescription,

                                ProposalStatus = x.ProposalStatus,
                                ProposalStatusDescription = x.ProposalStatusDescription,

                                ProposalDate = x.ProposalDate,

                                IdUser = x.IdUser,
                                UserFullname = x.UserFullname == null ? string.Empty : x.UserFullname,

                                IdInstitution = x.IdInstitution == null ? string.Empty : x.IdInstitution,
                                InstitutionName = x.InstitutionName == null ? string.Empty : x.InstitutionName,
                                
                                OtherInstitution = x.OtherInstitution == null ? string.Empty : x.OtherInstitution
                            }));

                        // RecordCount is the value from the separate count call, not the length of
                        // ProposalListedValues.
                        return new ProposalListedValueRetrieveResponse()
                        {
                            State = 0,
                            Message = string.Empty,
                            RecordCount = recordCount,
                            ProposalListedValues = arrayOfProposalListedValueModel
                        };
                    }

                    // An empty page gives State 0 and an empty list rather than null, and
                    // RecordCount is forced to 0. For example, if the count call returned 12 but
                    // the page query returned no rows, the reply still says 0.
                    return new ProposalListedValueRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = 0,
                        ProposalListedValues = new ArrayOfProposalListedValueModel()
                    };
                }

                // Only a null request reaches this point, and ProposalListedValues is left null in
                // this reply.
                return new ProposalListedValueRetrieveResponse()
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                // An exception from either service call or from the mapping is reported as State
                // -1 with its message and no list.
                return new ProposalListedValueRetrieveResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }
    }
}
