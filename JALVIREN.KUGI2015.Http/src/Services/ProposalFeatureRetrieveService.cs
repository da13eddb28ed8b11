/*
 * Returns proposal features for the page chosen by CurrentPage and RecordPerPage, together with a
 * count, using two reference service calls that get the same filters. Each returned row is copied
 * into a new ProposalFeatureModel with null strings replaced by empty ones. The copies are
 * gathered in an ArrayOfProposalFeatureModel for serialization. A null request or an exception
 * becomes a State -1 response.
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Service;
using ServiceStack.ServiceInterface;
using System;
using System.Linq;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class ProposalFeatureRetrieveService : ServiceStack.ServiceInterface.Service
    {
        public object Any(ProposalFeatureRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // The count call gets the five filter values but no paging values, so its
                    // number can differ from the rows in the page fetched next.
                    int recordCount = service.ProposalFeatureRetrieveRecordCount(request.FeatureId, request.SubCategoryId, request.SubCategoryCode, request.SearchField, request.SearchValue);

                    var result = service.ProposalFeatureRetrieve(request.FeatureId, request.SubCategoryId, request.SubCategoryCode, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);
                    if (result != null && result.Count > 0)
                    {
                        // Strings that come back null are set to empty, and a null IsAbstract
                        // becomes false, so these members serialize with values instead of nulls.
                        // ProposalType, ProposalStatus, their descriptions, ProposalDate and
                        // IdUser are copied unchanged.
                        var data = new ArrayOfProposalFeatureModel(result.Select(x => new ProposalFeatureModel
                        {
                            FeatureId = x.FeatureId,
                            CategoryId = x.CategoryId == null ? string.Empty : x.CategoryId,
                            CategoryCode = x.CategoryCode == null ? string.Empty : x.CategoryCode,
                            SubCategoryId = x.SubCategoryId == null ? string.Empty : x.SubCategoryId,
                            SubCategoryCode = x.SubCategoryCode == null ? string.Empty : x.SubCategoryCode,
                            Name = x.Name == null ? string.Empty : x.Name,
                            TypeName = x.TypeName == null ? string.Empty : x.TypeName,
                            Definition = x.Definition == null ? string.Empty : x.Definition,
                            IsAbstract = x.IsAbstract == null ? false : x.IsAbstract,
                            Aliases = x.Aliases == null ? string.Empty : x.Aliases,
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
                            OtherInstitution = x.OtherInstitution == null ? string.Empty : x.OtherInstitution,
                        }));

                        return new ProposalFeatureRetrieveResponse { State = 0, Message = string.Empty, RecordCount = recordCount, ProposalFeatures = data };
                    }
                    else
                    {
                        // A null or empty page reports RecordCount 0 and an empty collection, and
                        // drops the number from the earlier count call even when it was above
                        // zero.
                        return new ProposalFeatureRetrieveResponse { State = 0, Message = string.Empty, RecordCount = 0, ProposalFeatures = new ArrayOfProposalFeatureModel() };
                    }
                }
                // Reached only when the request itself is null.
                return new ProposalFeatureRetrieveResponse { State = -1, Message = "Invalid request" };
            }
            catch (Exception ex)
            {
                return new ProposalFeatureRetrieveResponse { State = -1, Message = ex.Message };
            }
        }
    }
}
