/*
 * Serves a paged proposal category query in two steps on one ReferenceService: a record count
 * under the request's Id, SearchField and SearchValue, then the page for the same filters with
 * CurrentPage and RecordPerPage. Each row is copied into a ProposalCategoryModel, turning null
 * text into empty strings and a missing IsAbstract into false, and the rows are wrapped in an
 * ArrayOfProposalCategoryModel. State is 0 whenever both calls return, and -1 for a null request
 * or an exception from either call.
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
    /// Proposal category retrieve service
    /// </summary>
    public class ProposalCategoryRetrieveService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalCategoryRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    var kugiService = new ReferenceService();
                    // The count is fetched before the page and apart from it, so RecordCount can
                    // report the total match count while the list holds only the current page; for
                    // example, RecordCount may be 23 while the list has 10 rows.
                    var recordCount = kugiService.ProposalCategoryRetrieveRecordCount(
                        request.Id, request.SearchField, request.SearchValue);

                    var proposalCategories = kugiService.ProposalCategoryRetrieve(
                        request.Id, request.SearchField, request.SearchValue,
                        request.CurrentPage, request.RecordPerPage);

                    // A null or empty page sends RecordCount 0 and discards the count fetched
                    // above.
                    if ((proposalCategories != null) && (proposalCategories.Count > 0))
                    {
                        // Every text field except the proposal ones has null replaced with an
                        // empty string before it is sent.
                        var result = new ArrayOfProposalCategoryModel(proposalCategories.Select(x => new ProposalCategoryModel
                        {
                            CategoryId = x.CategoryId,
                            Name = (x.Name == null) ? string.Empty : x.Name,
                            TypeName = (x.TypeName == null) ? string.Empty : x.TypeName,
                            Definition = (x.Definition == null) ? string.Empty : x.Definition,
                            IsAbstract = !x.IsAbstract.HasValue ? false : x.IsAbstract,
                            Aliases = (x.Aliases == null) ? string.Empty : x.Aliases,
                            DefsrcDate = (x.DefsrcDate == null) ? string.Empty : x.DefsrcDate,
                            DefsrcDateType = (x.DefsrcDateType == null) ? string.Empty : x.DefsrcDateType,
                            DefsrcEdition = (x.DefsrcEdition == null) ? string.Empty : x.DefsrcEdition,
                            DefsrcOrganisationName = (x.DefsrcOrganisationName == null) ? string.Empty : x.DefsrcOrganisationName,
                            DefsrcRole = (x.DefsrcRole == null) ? string.Empty : x.DefsrcRole,
                            DefsrcOtherCitationDetails = (x.DefsrcOtherCitationDetails == null) ? string.Empty : x.DefsrcOtherCitationDetails,
                            ProposalType = x.ProposalType,
                            ProposalTypeDescription = x.ProposalTypeDescription,
                            ProposalStatus = x.ProposalStatus,
                            ProposalStatusDescription = x.ProposalStatusDescription,
                            ProposalDate = x.ProposalDate,
                            IdUser = x.IdUser,
                            UserFullname = (x.UserFullname == null) ? string.Empty : x.UserFullname,
                            IdInstitution = (x.IdInstitution == null) ? string.Empty : x.IdInstitution,
                            InstitutionName = (x.InstitutionName == null) ? string.Empty : x.InstitutionName,
                            OtherInstitution = (x.OtherInstitution == null) ? string.Empty : x.OtherInstitution
                        }));

                        return new ProposalCategoryRetrieveResponse
                        {
                            State = 0,
                            Message = string.Empty,
                            RecordCount = recordCount,
                            ProposalCategories = result
                        };
                    }

                    return new ProposalCategoryRetrieveResponse
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = 0,
                        ProposalCategories = new ArrayOfProposalCategoryModel()
                    };
                }

                // Only a null request reaches this reply; RecordCount and ProposalCategories are
                // left unset.
                return new ProposalCategoryRetrieveResponse
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                return new ProposalCategoryRetrieveResponse
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }
    }
}
