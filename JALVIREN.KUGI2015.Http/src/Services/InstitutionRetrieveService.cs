/*
 * Answers an institution search. It passes the id, search field and search value to
 * ReferenceService to get the total match count and the records of the requested page. Each record
 * is mapped into an InstitutionModel, with null optional text turned into empty strings. The
 * mapped list goes out with State 0 and the count. No records give an empty list with RecordCount
 * 0, and a null request or an exception gives State -1 with no list.
 */
using System;
using System.Linq;
using ServiceStack.ServiceInterface;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Types;
using JALVIREN.KUGI2015.Service;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Http.Services
{
    public class InstitutionRetrieveService : ServiceStack.ServiceInterface.Service
    {
        public object Any(InstitutionRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService service = new ReferenceService();

                    // The count call gets the filters but not CurrentPage or RecordPerPage, unlike
                    // the retrieval below, so RecordCount does not depend on the page asked for.
                    var recordCount = service.InstitutionRetrieveRecordCount(request.IdInstitution, request.SearchField, request.SearchValue);
                    var institutions = service.InstitutionRetrieve(request.IdInstitution, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);
                    // Whether the retrieval returns null or an empty list, the reply carries an
                    // empty list and RecordCount 0, overriding the count already fetched.
                    if (institutions != null && institutions.Count > 0)
                    {
                        // IdInstitution and Name are copied unchanged, so a null Name stays null.
                        // Every other string has null replaced by an empty string; for example, a
                        // record with no Fax comes back with Fax as "". The list constructor
                        // enumerates the projection at once, so mapping errors are raised inside
                        // the try.
                        var arrayOfInstitutionModel = new ArrayOfInstitutionModel(institutions.Select(x => new InstitutionModel
                        {
                            IdInstitution = x.IdInstitution,
                            IdInstitutionType = x.IdInstitutionType == null ? string.Empty : x.IdInstitutionType,
                            InstitutionTypeDescription = x.InstitutionTypeDescription == null ? string.Empty : x.InstitutionTypeDescription,
                            Name = x.Name,
                            Address1 = x.Address1 == null ? string.Empty : x.Address1,
                            Address2 = x.Address2 == null ? string.Empty : x.Address2,
                            City = x.City == null ? string.Empty : x.City,
                            PostalCode = x.PostalCode == null ? string.Empty : x.PostalCode,
                            TelpHp = x.TelpHp == null ? string.Empty : x.TelpHp,
                            Fax = x.Fax == null ? string.Empty : x.Fax,
                            Website = x.Website == null ? string.Empty : x.Website,
                            Email = x.Email == null ? string.Empty : x.Email,
                            Description = x.Description == null ? string.Empty : x.Description,
                            ContactPerson = x.ContactPerson == null ? string.Empty : x.ContactPerson,
                            ContactPersonRole = x.ContactPersonRole == null ? string.Empty : x.ContactPersonRole,
                            ContactPersonTelp = x.ContactPersonTelp == null ? string.Empty : x.ContactPersonTelp
                        }));

                        return new InstitutionRetrieveResponse()
                        {
                            State = 0,
                            Message = string.Empty,
                            RecordCount = recordCount,
                            Institutions = arrayOfInstitutionModel
                        };
                    }
                    else
                    {
                        return new InstitutionRetrieveResponse()
                        {
                            State = 0,
                            Message = string.Empty,
                            RecordCount = 0,
                            Institutions = new ArrayOfInstitutionModel()
                        };
                    }
                }
                else
                {
                    return new InstitutionRetrieveResponse()
                    {
                        State = -1,
                        Message = "Invalid request"
                    };
                }
            }
            catch (Exception ex)
            {
                // An exception from either service call or from the mapping is reported as State
                // -1 with its message, leaving RecordCount 0 and Institutions null.
                return new InstitutionRetrieveResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }        
    }
}
