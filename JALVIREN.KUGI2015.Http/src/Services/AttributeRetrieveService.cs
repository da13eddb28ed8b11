/*
 * Answers an AttributeRetrieve request through ServiceStack. It asks ReferenceService for a
 * filtered record count and for one page of attributes, then copies each returned row into an
 * AttributeModel and replaces null text with empty strings. A null request or any exception yields
 * State -1 with a message, and every other path yields State 0. An empty page comes back as an
 * empty array with RecordCount 0.
 */
namespace JALVIREN.KUGI2015.Http.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ServiceStack.ServiceInterface;

    using JALVIREN.KUGI2015.Http.Operations;
    using JALVIREN.KUGI2015.Http.Types;
    using JALVIREN.KUGI2015.Model.Mapping;
    using JALVIREN.KUGI2015.Service;

    public class AttributeRetrieveService : Service
    {
        /// <summary>
        /// ServiceStack sends this request type to Any for every HTTP verb.
        /// </summary>
        public Object Any(AttributeRetrieve request)
        {
            if (request == null)
                return new AttributeRetrieveResponse() { State = -1, Message = "Invalid request" };

            try
            {
                // A new ReferenceService is created for each call, so this class keeps no state
                // between requests.
                var service = new ReferenceService();
                // The count call uses the same filters as the page call but gets no paging values,
                // so CurrentPage and RecordPerPage do not limit it.
                var count = service.AttributeRetrieveRecordCount(request.CategoryCode, request.SubCategoryCode, request.FeatureCode, request.AttributeId, request.SearchField, request.SearchValue);
                var attributes = service.AttributeRetrieve(request.CategoryCode, request.SubCategoryCode, request.FeatureCode, request.AttributeId, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);

                // When the page is empty, the count is discarded: if count is 25 but the page call
                // returns no rows, the reply still says RecordCount 0.
                if (attributes != null && attributes.Count > 0)
                {
                    // A null Cardinality becomes 0 and a null ListedValues becomes an empty list.
                    // AttributeId and the three code fields are copied unchanged, so they can stay
                    // null.
                    return new AttributeRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = count,
                        Attributes = new ArrayOfAttributeModel(attributes
                            .Select(x => new AttributeModel
                            {
                                AttributeId = x.AttributeId,
                                MemberName = (x.MemberName == null ? string.Empty : x.MemberName),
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
                                CategoryCode = x.CategoryCode,
                                SubCategoryCode = x.SubCategoryCode,
                                FeatureCode = x.FeatureCode,
                                ListedValues = (x.ListedValues == null ? new List<ListedValueModel>() : x.ListedValues)
                            })
                            .ToArray()
                        )
                    };
                }
                else
                {
                    return new AttributeRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = 0,
                        Attributes = new ArrayOfAttributeModel()
                    };
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either ReferenceService call end up here, and only the
                // exception's message reaches the client.
                return new AttributeRetrieveResponse() { State = -1, Message = ex.Message };
            }
        }
    }
}
