/*
 * Answers an InstitutionTypeRetrieve request through ServiceStack by asking ReferenceService for a
 * filtered count and one page of institution types. Each row becomes an InstitutionTypeModel with
 * two fields. A null request or an exception gives State -1, and every other path gives State 0.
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

    public class InstitutionTypeRetrieveService : Service
    {
        public Object Any(InstitutionTypeRetrieve request)
        {
            if (request == null)
                return new InstitutionTypeRetrieveResponse() { State = -1, Message = "Invalid request" };

            try
            {
                var service = new ReferenceService();
                // The count uses the id and search filters without paging, so it is not limited to
                // CurrentPage and RecordPerPage.
                var count = service.InstitutionTypeRetrieveRecordCount(request.IdInstitutionType, request.SearchField, request.SearchValue);
                var institutionTypes = service.InstitutionTypeRetrieve(request.IdInstitutionType, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);

                if (institutionTypes != null && institutionTypes.Count > 0)
                {
                    // Both fields are copied without null checks, so a null Description reaches
                    // the client as null, unlike in the other retrieve services.
                    return new InstitutionTypeRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = count,
                        InstitutionTypes = new ArrayOfInstitutionTypeModel(institutionTypes
                            .Select(x => new InstitutionTypeModel
                            {
                                IdInstitutionType = x.IdInstitutionType,
                                Description = x.Description
                            })
                            .ToArray()
                        )
                    };
                }
                else
                {
                    // For an empty page, RecordCount is reported as 0 whatever the count call
                    // returned.
                    return new InstitutionTypeRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = 0,
                        InstitutionTypes = new ArrayOfInstitutionTypeModel()
                    };
                }
            }
            catch (Exception ex)
            {
                // An exception from either call lands here, and only its message is returned.
                return new InstitutionTypeRetrieveResponse() { State = -1, Message = ex.Message };
            }
        }
    }
}
