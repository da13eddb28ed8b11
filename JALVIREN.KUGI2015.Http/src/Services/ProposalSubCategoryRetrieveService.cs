/*
 * Returns one page of subcategory proposals together with a record count. A new ReferenceService
 * is built per call. It is asked for the count using the subcategory id, the category id and code,
 * and the search field and value, then for the page using the same filters plus CurrentPage and
 * RecordPerPage. Each returned row is copied field by field into a ProposalSubCategoryModel, with
 * most nullable values replaced by defaults. The rows are wrapped in an
 * ArrayOfProposalSubCategoryModel. A null request or any exception yields State -1; all other
 * paths yield State 0.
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
    public class ProposalSubCategoryRetrieveService : ServiceStack.ServiceInterface.Service
    {

        public object Any(ProposalSubCategoryRetrieve request)
        {
            try
            {

                if (request != null)
                {
                    IReferenceService service = new ReferenceService();                                  
                    // The count gets the same five filters as the page query but no paging values,
                    // so it is not limited to the requested page.
                    int recordCount = service.ProposalSubCategoryRetrieveRecordCount(request.SubCategoryId, request.CategoryId,
                                                                                    request.CategoryCode, request.SearchField,
                                                                                    request.SearchValue);

                    var list = service.ProposalSubCategoryRetrieve(request.SubCategoryId, request.CategoryId,
                                                                    request.CategoryCode, request.SearchField,
                                                                    request.SearchValue, request.CurrentPage, request.RecordPerPage);

                    // A null or empty page returns RecordCount 0 and an empty collection instead
                    // of null, even if the count above was non-zero.
                    if (list != null && list.Count > 0)
                    {
                        // Most string fields that are null become string.Empty, and a null
                        // IsAbstract becomes false, so the serialized items carry empty values
                        // rather than nulls. SubCategoryId, ProposalType, ProposalStatus, their
                        // description fields, ProposalDate and IdUser are copied as they are, so
                        // any null among them stays null.
                        var array = new ArrayOfProposalSubCategoryModel(list.Select(x => new ProposalSubCategoryModel
                        {
                            SubCategoryId = x.SubCategoryId,
                            CategoryId = x.CategoryId == null ? string.Empty : x.CategoryId,
                            CategoryCode = x.CategoryCode == null ? string.Empty : x.CategoryCode,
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
                            OtherInstitution = x.OtherInstitution == null ? string.Empty : x.OtherInstitution
                        }));

                        // RecordCount comes from the separate count call, not from the number of
                        // items on this page.
                        return new ProposalSubCategoryRetrieveResponse { State = 0, Message = string.Empty, RecordCount = recordCount, ProposalSubCategories = array };
                    }
                    else
                    {
                        //empty
                        return new ProposalSubCategoryRetrieveResponse { State = 0, Message = string.Empty, RecordCount = 0, ProposalSubCategories = new ArrayOfProposalSubCategoryModel() };
                    }
                }
                else
                {
                    // Only the null check rejects a request; empty filters are passed on to the
                    // service.
                    return new ProposalSubCategoryRetrieveResponse { State = -1, Message = "Invalid request" };
                }                

            }
            catch (Exception e)
            {
                // Any exception, including one thrown while mapping rows, becomes State -1 with
                // the exception text.
                return new ProposalSubCategoryRetrieveResponse(){State = -1, Message = e.Message};
            }
        }
    }
}
