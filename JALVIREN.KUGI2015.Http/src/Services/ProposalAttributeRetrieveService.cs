/*
 * Answers a ProposalAttributeRetrieve request through ServiceStack. It asks ReferenceService for a
 * filtered record count and for one page of proposal attributes, then copies each row into a
 * ProposalAttributeModel, replacing null text with empty strings. A null request or any exception
 * yields State -1 with a message, and every other path yields State 0. An empty page gives an
 * empty array and RecordCount 0.
 */
namespace JALVIREN.KUGI2015.Http.Services
{
    using System;
    using System.Linq;
    using ServiceStack.ServiceInterface;

    using JALVIREN.KUGI2015.Http.Operations;
    using JALVIREN.KUGI2015.Http.Types;
    using JALVIREN.KUGI2015.Model.Mapping;
    using JALVIREN.KUGI2015.Service;

    public class ProposalAttributeRetrieveService : Service
    {
        /// <summary>
        /// ServiceStack sends this request type to Any for every HTTP verb.
        /// </summary>
        public Object Any(ProposalAttributeRetrieve request)
        {
            if (request == null)
                return new ProposalAttributeRetrieveResponse() { State = -1, Message = "Invalid request" };

            try
            {
                // A new ReferenceService is created for each request, so nothing is shared between
                // calls.
                var service = new ReferenceService();

                // The count gets the attribute, feature and search filters but no paging values,
                // so it is not limited to the requested page, while the following call gets the
                // same filters plus CurrentPage and RecordPerPage.
                var count = service.ProposalAttributeRetrieveRecordCount(request.AttributeId, request.FeatureId, request.FeatureCode, request.SearchField, request.SearchValue);
                var attributes = service.ProposalAttributeRetrieve(request.AttributeId, request.FeatureId, request.FeatureCode, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);

                // A null list and an empty list both lead to the empty reply below.
                if (attributes != null && attributes.Count > 0)
                {
                    // The category, subcategory, feature, institution and user-name fields, the
                    // Defsrc fields and the other text fields become string.Empty when null, and a
                    // null Cardinality becomes 0. AttributeId, ProposalType, ProposalStatus, their
                    // two descriptions, ProposalDate and IdUser are copied unchanged, so those can
                    // reach the client as null where their type allows it.
                    return new ProposalAttributeRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = count,
                        ProposalAttributes = new ArrayOfProposalAttributeModel(attributes
                            .Select(x => new ProposalAttributeModel
                            {
                                AttributeId = x.AttributeId,
                                CategoryId = x.CategoryId == null ? string.Empty : x.CategoryId,
                                CategoryCode = x.CategoryCode == null ? string.Empty : x.CategoryCode,
                                SubCategoryId = x.SubCategoryId == null ? string.Empty : x.SubCategoryId,
                                SubCategoryCode = x.SubCategoryCode == null ? string.Empty : x.SubCategoryCode,
                                FeatureId = x.FeatureId == null ? string.Empty : x.FeatureId,
                                FeatureCode = x.FeatureCode == null ? string.Empty : x.FeatureCode,
                                Definition = (x.Definition == null ? string.Empty : x.Definition),
                                Cardinality = (x.Cardinality == null ? 0 : x.Cardinality),
                                Code = (x.Code == null ? string.Empty : x.Code),
                                ValueMeasurementUnit = (x.ValueMeasurementUnit == null ? string.Empty : x.ValueMeasurementUnit),
                                ValueType = (x.ValueType == null ? string.Empty : x.ValueType),
                                DefsrcDate = (x.DefsrcDate == null ? string.Empty : x.DefsrcDate),
                                DefsrcDateType = (x.DefsrcDateType == null ? string.Empty : x.DefsrcDateType),
                                DefsrcEdition = (x.DefsrcEdition == null ? string.Empty : x.DefsrcEdition),
                                DefsrcOrganisationName = (x.DefsrcOrganisationName == null ? string.Empty : x.DefsrcOrganisationName),
                                DefsrcRole = (x.DefsrcRole == null ? string.Empty : x.DefsrcRole),
                                DefsrcOtherCitationDetails = (x.DefsrcOtherCitationDetails == null ? string.Empty : x.DefsrcOtherCitationDetails),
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
                            })
                            .ToArray()
                        )
                    };
                }
                else
                {
                    // For an empty page, RecordCount is set to 0 even when the count call returned
                    // more, for example 30 rows counted but no rows on the page.
                    return new ProposalAttributeRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = 0,
                        ProposalAttributes = new ArrayOfProposalAttributeModel()
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either ReferenceService call are caught here, and only the
                // exception's message reaches the client.
                return new ProposalAttributeRetrieveResponse() { State = -1, Message = ex.Message };
            }
        }
    }
}
