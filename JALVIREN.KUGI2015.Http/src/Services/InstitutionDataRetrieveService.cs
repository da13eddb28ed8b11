/*
 * Answers an InstitutionDataRetrieve request through ServiceStack. It first gets a filtered record
 * count from ReferenceService, then one page of institution data rows, and copies each row into an
 * InstitutionDataModel with null text replaced by empty strings. A null request or any exception
 * yields State -1 with a message, and every other path yields State 0. If the page is empty, the
 * reply carries an empty array and RecordCount 0.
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

    public class InstitutionDataRetrieveService : Service
    {
        /// <summary>
        /// ServiceStack sends this request type to Any for every HTTP verb. A new ReferenceService
        /// is created for each call.
        /// </summary>
        public Object Any(InstitutionDataRetrieve request)
        {
            if (request == null)
                return new InstitutionDataRetrieveResponse() { State = -1, Message = "Invalid request" };

            try
            {
                var service = new ReferenceService();
                // The count takes the id, keyword and search filters but no paging values, so it
                // is not limited to the requested page.
                var count = service.InstitutionDataRetrieveRecordCount(request.IdInstitutionData, request.IdInstitution, request.Keyword, request.SearchField, request.SearchValue);
                // Only this call receives CurrentPage and RecordPerPage; every other filter is the
                // same as in the count call, so the two results describe the same set of rows.
                var institutionData = service.InstitutionDataRetrieve(request.IdInstitutionData, request.IdInstitution, request.Keyword, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);

                // A null list and an empty list are treated alike here and fall through to the
                // empty reply.
                if (institutionData != null && institutionData.Count > 0)
                {
                    // Each text field except IdInstitutionData is turned from null into
                    // string.Empty, so clients never get null for those fields. IdInstitutionData
                    // is copied as it is.
                    return new InstitutionDataRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = count,
                        InstitutionDatas = new ArrayOfInstitutionDataModel(institutionData
                            .Select(x => new InstitutionDataModel
                            {
                                IdInstitutionData = x.IdInstitutionData,
                                IdInstitution = (x.IdInstitution == null ? string.Empty : x.IdInstitution),
                                InstitutionName = (x.InstitutionName == null ? string.Empty : x.InstitutionName),
                                Keyword = (x.Keyword == null ? string.Empty : x.Keyword),
                                Metadata = (x.Metadata == null ? string.Empty : x.Metadata),
                                Description = (x.Description == null ? string.Empty : x.Description),
                                InstitutionAddress1 = (x.InstitutionAddress1 == null ? string.Empty : x.InstitutionAddress1),
                                InstitutionAddress2 = (x.InstitutionAddress2 == null ? string.Empty : x.InstitutionAddress2),
                                InstitutionCity = (x.InstitutionCity == null ? string.Empty : x.InstitutionCity),
                                InstitutionPostalCode = (x.InstitutionPostalCode == null ? string.Empty : x.InstitutionPostalCode),
                                InstitutionTelpHp = (x.InstitutionTelpHp == null ? string.Empty : x.InstitutionTelpHp),
                                InstitutionFax = (x.InstitutionFax == null ? string.Empty : x.InstitutionFax),
                                InstitutionWebsite = (x.InstitutionWebsite == null ? string.Empty : x.InstitutionWebsite),
                                InstitutionEmail = (x.InstitutionEmail == null ? string.Empty : x.InstitutionEmail),
                                InstitutionDescription = (x.InstitutionDescription == null ? string.Empty : x.InstitutionDescription),
                                InstitutionContactPerson = (x.InstitutionContactPerson == null ? string.Empty : x.InstitutionContactPerson),
                                InstitutionContactPersonRole = (x.InstitutionContactPersonRole == null ? string.Empty : x.InstitutionContactPersonRole),
                                InstitutionContactPersonTelp = (x.InstitutionContactPersonTelp == null ? string.Empty : x.InstitutionContactPersonTelp)
                            })
                            .ToArray()
                        )
                    };
                }
                else
                {
                    // Even when the count call returned a nonzero number, for example 40 rows with
                    // a page that came back empty, RecordCount is reported as 0.
                    return new InstitutionDataRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = 0,
                        InstitutionDatas = new ArrayOfInstitutionDataModel()
                    };
                }
            }
            catch (Exception ex)
            {
                // An exception from either ReferenceService call ends up here, and only its
                // message is returned.
                return new InstitutionDataRetrieveResponse() { State = -1, Message = ex.Message };
            }
        }
    }
}
