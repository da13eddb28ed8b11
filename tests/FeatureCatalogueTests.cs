/*
 * Drives the feature catalogue and definition source services directly, with no HTTP host: each
 * test builds a request object, calls the service's Any and casts the returned object to the
 * matching response type. Every row a test makes is keyed with a TFC-, TDS-FC or TDR-FC prefix,
 * and the constructor clears rows carrying those prefixes so each test starts from the same state.
 * Success reads as State 0 with an empty Message. Refusals come back as the messages "Data already
 * exists" and "Data not found", not as exceptions.
 */
using System;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Services;
using Xunit;

namespace JALVIREN.KUGI2015.Tests
{
    public class FeatureCatalogueTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so these deletes run before
        /// every test, not once. They match only prefixed rows, leaving other data in the shared
        /// database alone. Feature types, definition references and sources are listed before
        /// catalogues, so rows that name a catalogue or a source are removed ahead of it.
        /// </summary>
        public FeatureCatalogueTests()
        {
            Db.Execute(
                "delete from iso.fc_featuretype where name like 'TFC-%'",
                "delete from iso.fc_definitionreference where id_definitionreference like 'TDR-FC%'",
                "delete from iso.fc_definitionsource where id_definitionsource like 'TDS-FC%'",
                "delete from iso.fc_featurecatalogue where name like 'TFC-%'");
        }

        /// <summary>
        /// Fills every create field so the first test can check that values round-trip; only the id
        /// and the scope vary between callers. The cast throws InvalidCastException if Any returns
        /// any other type.
        /// </summary>
        private static FeatureCatalogueCreateResponse Create(string id, string scope)
        {
            return (FeatureCatalogueCreateResponse)new FeatureCatalogueCreateService().Any(new FeatureCatalogueCreate
            {
                Id = id, Scope = scope, FieldApplication = "roads", VersionNumber = "1.0", VersionDate = new DateTime(2015, 3, 4),
                IndividualName = "Ann", OrganisationName = "Zeta Agency", PhoneVoice = "111", PhoneFacsimile = "222",
                DeliveryPoint = "Main St 1", City = "Bogor", AdministrativeArea = "West Java", PostalCode = "16100",
                Country = "ID", ElectronicMailAddress = "ann@example.org", Role = "owner", FunctionalLanguage = "id"
            });
        }

        /// <summary>
        /// One place for the retrieve cast. The request carries the filters, so a caller chooses to
        /// look up by id, by search field and value, or by page.
        /// </summary>
        private static FeatureCatalogueRetrieveResponse Retrieve(FeatureCatalogueRetrieve request)
        {
            return (FeatureCatalogueRetrieveResponse)new FeatureCatalogueRetrieveService().Any(request);
        }

        [Fact]
        public void CreateStoresEveryFieldAndRefusesASecondWithTheSameId()
        {
            var created = Create("TFC-1", "Scope one");
            // A fresh create reports State 0 with an empty Message and echoes the stored
            // catalogue, including the date and the last field of the request.
            Assert.Equal(0, created.State);
            Assert.Equal(string.Empty, created.Message);
            Assert.Equal("TFC-1", created.FeatureCatalogue.Id);
            Assert.Equal("Scope one", created.FeatureCatalogue.Scope);
            Assert.Equal(new DateTime(2015, 3, 4), created.FeatureCatalogue.VersionDate);
            Assert.Equal("Bogor", created.FeatureCatalogue.City);
            Assert.Equal("id", created.FeatureCatalogue.FunctionalLanguage);

            // The repeat differs from the first create only in scope, so the refusal rests on the
            // id alone.
            Assert.Equal("Data already exists", Create("TFC-1", "other").Message);
        }

        [Fact]
        public void RetrieveByIdBySearchAndPaged()
        {
            Create("TFC-A", "Alpha Scope");
            Create("TFC-B", "Beta Scope");

            var byId = Retrieve(new FeatureCatalogueRetrieve { Id = "TFC-B" });
            // RecordCount counts the matches, here 1 for the id filter.
            Assert.Equal(1, byId.RecordCount);
            Assert.Equal("Beta Scope", Assert.Single(byId.FeatureCatalogues).Scope);

            // Id still names TFC-B, yet the single result is TFC-A: when a search field and value
            // are given, they decide the match instead of the id. "ALPHA SC" finding "Alpha Scope"
            // shows that the search ignores case and matches part of the text.
            var bySearch = Retrieve(new FeatureCatalogueRetrieve { Id = "TFC-B", SearchField = "Scope", SearchValue = "ALPHA SC" });
            Assert.Equal("TFC-A", Assert.Single(bySearch.FeatureCatalogues).Id);

            // Paging trace: TFC-A and TFC-B both match "tfc-", so RecordCount is 2 for the whole
            // match. With one record per page, page 2 holds the second row, TFC-B, so pages count
            // from 1 and TFC-A comes first here.
            var search = new FeatureCatalogueRetrieve { SearchField = "Id", SearchValue = "tfc-", CurrentPage = 2, RecordPerPage = 1 };
            var page = Retrieve(search);
            Assert.Equal(2, page.RecordCount);
            Assert.Equal("TFC-B", Assert.Single(page.FeatureCatalogues).Id);
        }

        [Fact]
        public void UpdateChangesTheStoredFields()
        {
            Create("TFC-U", "Before");
            // The update sets only scope, city and date; every other field of the request is left
            // null.
            var update = new FeatureCatalogueUpdate { Id = "TFC-U", Scope = "After", City = "Depok", VersionDate = new DateTime(2016, 1, 2) };
            var response = (FeatureCatalogueUpdateResponse)new FeatureCatalogueUpdateService().Any(update);
            Assert.Equal(string.Empty, response.Message);

            var stored = Assert.Single(Retrieve(new FeatureCatalogueRetrieve { Id = "TFC-U" }).FeatureCatalogues);
            Assert.Equal("After", stored.Scope);
            Assert.Equal("Depok", stored.City);
            Assert.Equal(new DateTime(2016, 1, 2), stored.VersionDate);
            // FieldApplication was "roads" at create and is absent from the update, yet it comes
            // back empty. An update therefore overwrites every field, and a caller must resend the
            // values it wants kept.
            Assert.Equal(string.Empty, stored.FieldApplication);

            // Reusing the request with an unknown id checks that an update matching no row is
            // reported rather than silently accepted.
            update.Id = "TFC-none";
            Assert.Equal("Data not found", ((FeatureCatalogueUpdateResponse)new FeatureCatalogueUpdateService().Any(update)).Message);
        }

        [Fact]
        public void DeleteRemovesTheCatalogueWithItsSourcesAndFeatureTypes()
        {
            Create("TFC-D", "Doomed");
            // Gives the catalogue one dependant of each kind: a definition source linked through
            // IdFeatureCatalog, and a feature type row whose name column holds the catalogue id.
            new DefinitionSourceCreateService().Any(new DefinitionSourceCreate { Id = "TDS-FCD", IdFeatureCatalog = "TFC-D" });
            Db.Execute("insert into iso.fc_featuretype (code, name) values ('TFC-D-TYPE', 'TFC-D')");

            var response = (FeatureCatalogueDeleteResponse)new FeatureCatalogueDeleteService().Any(new FeatureCatalogueDelete { Id = "TFC-D" });
            Assert.Equal(0, response.State);
            Assert.Equal(string.Empty, response.Message);
            Assert.Equal(0, Retrieve(new FeatureCatalogueRetrieve { Id = "TFC-D" }).RecordCount);
            // The catalogue delete must take both dependants with it, so both queries expect no
            // rows left.
            Assert.Empty(Db.Column("select id_definitionsource from iso.fc_definitionsource where id_definitionsource = 'TDS-FCD'"));
            Assert.Empty(Db.Column("select code from iso.fc_featuretype where code = 'TFC-D-TYPE'"));

            // Deleting the same id a second time finds nothing, so delete reports a missing row
            // instead of succeeding twice.
            Assert.Equal("Data not found", ((FeatureCatalogueDeleteResponse)new FeatureCatalogueDeleteService().Any(new FeatureCatalogueDelete { Id = "TFC-D" })).Message);
        }

        [Fact]
        public void DefinitionSourceCreateRetrieveUpdateDelete()
        {
            Create("TFC-S", "Sources");
            // This source is tied to the TFC-S catalogue created just above.
            var created = (DefinitionSourceCreateResponse)new DefinitionSourceCreateService().Any(new DefinitionSourceCreate
            {
                Id = "TDS-FC1", Date = "2015-05-01", DateType = "publication", Edition = "2", OrganisationName = "Zeta Agency",
                Role = "publisher", OtherCitationDetails = "none", IdFeatureCatalog = "TFC-S"
            });
            Assert.Equal(0, created.State);
            Assert.Equal(string.Empty, created.Message);
            Assert.Equal("publication", created.DefinitionSource.DateType);
            // Reading the table directly shows that the id given as IdFeatureCatalog is stored in
            // the source's name column.
            Assert.Equal(new object[] { "TFC-S" }, Db.Column("select name from iso.fc_definitionsource where id_definitionsource = 'TDS-FC1'"));
            // Only the id is set on the repeat, so the refusal again rests on the id.
            Assert.Equal("Data already exists", ((DefinitionSourceCreateResponse)new DefinitionSourceCreateService().Any(new DefinitionSourceCreate { Id = "TDS-FC1" })).Message);
            // A second source with no catalogue link, used below for search and paging.
            new DefinitionSourceCreateService().Any(new DefinitionSourceCreate { Id = "TDS-FC2", Edition = "Second edition" });

            var search = (DefinitionSourceRetrieveResponse)new DefinitionSourceRetrieveService().Any(
                new DefinitionSourceRetrieve { SearchField = "Edition", SearchValue = "SECOND", CurrentPage = 1, RecordPerPage = 5 });
            // "SECOND" finds "Second edition" whatever the case, and only TDS-FC2 has that
            // edition.
            Assert.Equal(1, search.RecordCount);
            Assert.Equal("TDS-FC2", Assert.Single(search.DefinitionSources).Id);
            var page = (DefinitionSourceRetrieveResponse)new DefinitionSourceRetrieveService().Any(
                new DefinitionSourceRetrieve { SearchField = "Id", SearchValue = "tds-fc", CurrentPage = 2, RecordPerPage = 1 });
            // TDS-FC1 and TDS-FC2 both match "tds-fc"; page 2 of size 1 returns the second of
            // them, while RecordCount still reports 2.
            Assert.Equal(2, page.RecordCount);
            Assert.Equal("TDS-FC2", Assert.Single(page.DefinitionSources).Id);

            // This update sends no IdFeatureCatalog.
            var update = new DefinitionSourceUpdate { Id = "TDS-FC1", Edition = "3", OrganisationName = "Eta Agency" };
            Assert.Equal(string.Empty, ((DefinitionSourceUpdateResponse)new DefinitionSourceUpdateService().Any(update)).Message);
            var stored = Assert.Single(((DefinitionSourceRetrieveResponse)new DefinitionSourceRetrieveService().Any(
                new DefinitionSourceRetrieve { Id = "TDS-FC1" })).DefinitionSources);
            Assert.Equal("3", stored.Edition);
            Assert.Equal("Eta Agency", stored.OrganisationName);
            // Even so, the name column still holds TFC-S. Catalogue updates, by contrast, blank
            // the fields they leave out, as the update test shows.
            Assert.Equal(new object[] { "TFC-S" }, Db.Column("select name from iso.fc_definitionsource where id_definitionsource = 'TDS-FC1'"));
            update.Id = "TDS-none";
            Assert.Equal("Data not found", ((DefinitionSourceUpdateResponse)new DefinitionSourceUpdateService().Any(update)).Message);

            // A definition reference pointing at the source is inserted straight into the table,
            // so the source delete can be checked for removing references to it.
            Db.Execute("insert into iso.fc_definitionreference (id_definitionreference, id_definitionsource) values ('TDR-FC1', 'TDS-FC1')");
            var deleted = (DefinitionSourceDeleteResponse)new DefinitionSourceDeleteService().Any(new DefinitionSourceDelete { Id = "TDS-FC1" });
            Assert.Equal(string.Empty, deleted.Message);
            Assert.Equal(0, ((DefinitionSourceRetrieveResponse)new DefinitionSourceRetrieveService().Any(new DefinitionSourceRetrieve { Id = "TDS-FC1" })).RecordCount);
            Assert.Empty(Db.Column("select id_definitionreference from iso.fc_definitionreference where id_definitionreference = 'TDR-FC1'"));
            // A second delete of the gone source reports "Data not found".
            Assert.Equal("Data not found", ((DefinitionSourceDeleteResponse)new DefinitionSourceDeleteService().Any(new DefinitionSourceDelete { Id = "TDS-FC1" })).Message);
        }
    }
}
