/*
 * Answers a feature catalogue query by creating a ReferenceService, asking it for a total record
 * count and then for one page of rows with the same Id and search filter, and turning each row
 * into a FeatureCatalogueModel. The results go back in a response with State and Message. A null
 * request and any caught exception both take the State minus one path. Every other outcome is
 * State zero, with the list empty or filled.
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
    public class FeatureCatalogueRetrieveService : ServiceStack.ServiceInterface.Service
    {
        /// <summary>
        /// Same paging and status rules as the other retrieve services: total count from a separate
        /// query, State zero even when nothing matches.
        /// </summary>
        public object Any(FeatureCatalogueRetrieve request)
        {
            try
            {
                if (request != null)
                {
                    IReferenceService referenceService = new ReferenceService();

                    // The count query runs before the page query. Both get Id, SearchField and
                    // SearchValue, but only the page query gets CurrentPage and RecordPerPage, so
                    // RecordCount can be larger than the page size.
                    int recordCount = referenceService.FeatureCatalogueRetrieveRecordCount(request.Id, request.SearchField, request.SearchValue);

                    var featureCatalogues = referenceService.FeatureCatalogueRetrieve(request.Id, request.SearchField, request.SearchValue, request.CurrentPage, request.RecordPerPage);

                    // If the page is empty, RecordCount is forced to zero whatever the count query
                    // returned.
                    if (featureCatalogues != null && featureCatalogues.Count > 0)
                    {
                        // Each null string becomes an empty string, and Id is copied as is. A
                        // missing VersionDate becomes new DateTime(0), which is zero ticks,
                        // midnight on 1 January of year 1, while VersionDateStr becomes empty.
                        // Clients should therefore test VersionDateStr, not the date, to spot a
                        // missing version. When a date is present, VersionDateStr is the
                        // nullable's ToString, formatted with the server's current culture.
                        var arrayOfFeatureCatalogueModel = new ArrayOfFeatureCatalogueModel(featureCatalogues.Select(
                            x => new FeatureCatalogueModel
                            {
                                Id = x.Id,

                                Scope = x.Scope == null ? string.Empty : x.Scope,
                                FieldApplication = x.FieldApplication == null ? string.Empty : x.FieldApplication,
                                VersionNumber = x.VersionNumber == null ? string.Empty : x.VersionNumber,

                                VersionDate = x.VersionDate.HasValue ? x.VersionDate : new DateTime(0),
                                VersionDateStr = x.VersionDate.HasValue ? x.VersionDate.ToString() : string.Empty,

                                IndividualName = x.IndividualName == null ? string.Empty : x.IndividualName,
                                OrganisationName = x.OrganisationName == null ? string.Empty : x.OrganisationName,
                                PhoneVoice = x.PhoneVoice == null ? string.Empty : x.PhoneVoice,
                                PhoneFacsimile = x.PhoneFacsimile == null ? string.Empty : x.PhoneFacsimile,
                                DeliveryPoint = x.DeliveryPoint == null ? string.Empty : x.DeliveryPoint,
                                City = x.City == null ? string.Empty : x.City,
                                AdministrativeArea = x.AdministrativeArea == null ? string.Empty : x.AdministrativeArea,
                                PostalCode = x.PostalCode == null ? string.Empty : x.PostalCode,
                                Country = x.Country == null ? string.Empty : x.Country,
                                ElectronicMailAddress = x.ElectronicMailAddress == null ? string.Empty : x.ElectronicMailAddress,
                                Role = x.Role == null ? string.Empty : x.Role,
                                FunctionalLanguage = x.FunctionalLanguage == null ? string.Empty : x.FunctionalLanguage
                            }));

                        return new FeatureCatalogueRetrieveResponse()
                        {
                            State = 0,
                            Message = string.Empty,
                            RecordCount = recordCount,
                            FeatureCatalogues = arrayOfFeatureCatalogueModel
                        };
                    }

                    // Reached when the page query returns null or no rows. A new empty
                    // ArrayOfFeatureCatalogueModel keeps FeatureCatalogues non-null in this case.
                    return new FeatureCatalogueRetrieveResponse()
                    {
                        State = 0,
                        Message = string.Empty,
                        RecordCount = 0,
                        FeatureCatalogues = new ArrayOfFeatureCatalogueModel()
                    };
                }

                // Only a null request gets this fixed text, and such a request never reaches
                // ReferenceService.
                return new FeatureCatalogueRetrieveResponse()
                {
                    State = -1,
                    Message = "Invalid request"
                };
            }
            catch (Exception ex)
            {
                // Exceptions from creating the service or from either query land here. The
                // exception's own text becomes Message, and RecordCount and FeatureCatalogues are
                // left at their defaults.
                return new FeatureCatalogueRetrieveResponse()
                {
                    State = -1,
                    Message = ex.Message
                };
            }
        }
    }
}
