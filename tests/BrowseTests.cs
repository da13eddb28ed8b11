/*
 * Seeds one small catalogue once for the test class and calls each browse and search service's Any
 * directly, without the HTTP host, casting the result to its response type. State 0 is success,
 * and -1 with a message marks a rejected request. The seed is a chain Z, ZA, ZA10000001 linked by
 * two inheritance relations, one attribute bound to the feature and one listed value on that
 * attribute, all under one definition reference and source. Because other rows may share these
 * tables, most checks look for the seeded codes rather than exact totals, and the seed stays in
 * place after the run.
 */
using System.Linq;
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Services;
using Xunit;

namespace JALVIREN.KUGI2015.Tests
{
    /// <summary>
    /// A catalogue with category Z, sub-category ZA and feature ZA10000001, whose attribute
    /// TPT-ZA1 has the listed value ZLV001.
    /// </summary>
    public class BrowseData
    {
        /// <summary>
        /// Deletes come first so that a rerun, even after a failed one, starts from the same rows;
        /// they run from the tables that point at others (listed values, attributes, bindings) up
        /// to the catalogue, and the inserts run the other way, so each row's parents exist before
        /// it.
        /// </summary>
        public BrowseData()
        {
            Db.Execute(
                "delete from iso.propertylistedvalue where id_propertytype = 'TPT-ZA1'",
                "delete from iso.__datatype__fc_listedvalue where code = 'ZLV001'",
                "delete from iso.fc_featureattribute where id_propertytype = 'TPT-ZA1'",
                "delete from iso.fc_binding where id_propertytype = 'TPT-ZA1'",
                "delete from iso.fc_propertytype where id_propertytype = 'TPT-ZA1'",
                "delete from iso.fc_inheritancerelation where id_inheritancerelation in ('TIR-ZA', 'TIR-ZAF')",
                "delete from iso.fc_featuretype where code in ('Z', 'ZA', 'ZA10000001')",
                "delete from iso.fc_definitionreference where id_definitionreference = 'TDR-BROWSE'",
                "delete from iso.fc_definitionsource where id_definitionsource = 'TDS-BROWSE'",
                "delete from iso.fc_featurecatalogue where name = 'TCAT-BROWSE'",
                "insert into iso.fc_featurecatalogue (name, scope) values ('TCAT-BROWSE', 'browse')",
                "insert into iso.fc_definitionsource (id_definitionsource, name, date, organisationname) values ('TDS-BROWSE', 'TCAT-BROWSE', '2015', 'Zeta Agency')",
                "insert into iso.fc_definitionreference (id_definitionreference, id_definitionsource) values ('TDR-BROWSE', 'TDS-BROWSE')",
                "insert into iso.fc_featuretype (code, name, id_definitionreference, typename, definition, isabstract) values " +
                    "('Z', 'TCAT-BROWSE', 'TDR-BROWSE', 'Zeta Category', 'zeta top', false), " +
                    "('ZA', 'TCAT-BROWSE', 'TDR-BROWSE', 'Zeta Sub', 'zeta middle', false), " +
                    "('ZA10000001', 'TCAT-BROWSE', 'TDR-BROWSE', 'Zeta Feature', 'zeta leaf', false)",
                "insert into iso.fc_inheritancerelation (id_inheritancerelation, code, fc__code) values ('TIR-ZA', 'Z', 'ZA'), ('TIR-ZAF', 'ZA', 'ZA10000001')",
                "insert into iso.fc_propertytype (id_propertytype, id_definitionreference, membername, definition, cardinality) values ('TPT-ZA1', 'TDR-BROWSE', 'zetaWidth', 'zeta width', 1)",
                "insert into iso.fc_binding (code, id_propertytype) values ('ZA10000001', 'TPT-ZA1')",
                "insert into iso.fc_featureattribute (id_propertytype, code, valuemeasurementunit, valuetype) values ('TPT-ZA1', 'ZWD', 'm', 'Real')",
                "insert into iso.__datatype__fc_listedvalue (code, label, definition) values ('ZLV001', 'Zeta listed', 'zeta value')",
                "insert into iso.propertylistedvalue (code, id_propertytype) values ('ZLV001', 'TPT-ZA1')");
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit build one BrowseData before the first test here and share it, so
    /// the seed runs once per run of this class.
    /// </summary>
    public class BrowseTests : IClassFixture<BrowseData>
    {
        [Fact]
        public void NullRequestIsInvalid()
        {
            // A null request is answered with State -1 and a message, not with an exception.
            var response = (CategoryRetrieveResponse)new CategoryRetrieveService().Any(null);
            Assert.Equal(-1, response.State);
            Assert.Equal("Invalid request", response.Message);
        }

        [Fact]
        public void CategoryRetrieveGivesTopLevelTypeWithCatalogueAndSource()
        {
            // Filtering on code Z gives one category whose catalogue is TCAT-BROWSE and whose
            // organisation is that of TDS-BROWSE, reached from Z through TDR-BROWSE.
            var response = (CategoryRetrieveResponse)new CategoryRetrieveService().Any(
                new CategoryRetrieve { CategoryCode = "Z", CurrentPage = 1, RecordPerPage = 10 });
            Assert.Equal(0, response.State);
            Assert.Equal(1, response.RecordCount);
            var category = Assert.Single(response.Categories);
            Assert.Equal("Zeta Category", category.TypeName);
            Assert.Equal("TCAT-BROWSE", category.CatalogueName);
            Assert.Equal("Zeta Agency", category.DefsrcOrganisationName);
        }

        [Fact]
        public void CategoryRetrieveNeverListsAChild()
        {
            // ZA is a feature type whose code is asked for exactly, yet it is not a category, so
            // the result is empty with State 0 rather than an error.
            var response = (CategoryRetrieveResponse)new CategoryRetrieveService().Any(
                new CategoryRetrieve { CategoryCode = "ZA", CurrentPage = 1, RecordPerPage = 10 });
            Assert.Equal(0, response.State);
            Assert.Equal(0, response.RecordCount);
            Assert.Empty(response.Categories);
        }

        [Fact]
        public void CategorySearchReplacesTheCodeFilter()
        {
            // The code no-such alone would match nothing, so finding Z shows that the search field
            // and value take the place of the code filter; zeta cat finding Zeta Category shows
            // the match ignores case and need not be whole.
            var response = (CategoryRetrieveResponse)new CategoryRetrieveService().Any(
                new CategoryRetrieve { CategoryCode = "no-such", SearchField = "TypeName", SearchValue = "zeta cat", CurrentPage = 1, RecordPerPage = 10 });
            Assert.Equal("Z", Assert.Single(response.Categories).CategoryCode);
        }

        [Fact]
        public void CategoryPagingSkipsWholePages()
        {
            // A request with no paging fields returns every category, and RecordCount then equals
            // the list length.
            var all = (CategoryRetrieveResponse)new CategoryRetrieveService().Any(new CategoryRetrieve());
            Assert.True(all.RecordCount >= 1);
            Assert.Equal(all.RecordCount, all.Categories.Count);
            var index = all.Categories.FindIndex(c => c.CategoryCode == "Z");
            // Pages count from 1: with one record per page, page index + 1 holds the item at
            // index, so if Z were fourth in the full list, page 4 would give it. This relies on
            // both calls listing categories in the same order.
            var page = (CategoryRetrieveResponse)new CategoryRetrieveService().Any(
                new CategoryRetrieve { CurrentPage = index + 1, RecordPerPage = 1 });
            Assert.Equal("Z", Assert.Single(page.Categories).CategoryCode);
            // The page after the last record gives an empty list, not an error.
            var beyond = (CategoryRetrieveResponse)new CategoryRetrieveService().Any(
                new CategoryRetrieve { CurrentPage = all.RecordCount + 1, RecordPerPage = 1 });
            Assert.Empty(beyond.Categories);
        }

        [Fact]
        public void SubCategoryRetrieveGivesTwoCharacterChildren()
        {
            // Z's sub-category list holds ZA but not ZA10000001, though the feature sits below ZA.
            var response = (SubCategoryRetrieveResponse)new SubCategoryRetrieveService().Any(
                new SubCategoryRetrieve { CategoryCode = "Z", CurrentPage = 1, RecordPerPage = 10 });
            Assert.Equal(0, response.State);
            Assert.Equal(1, response.RecordCount);
            var sub = Assert.Single(response.SubCategories);
            Assert.Equal("ZA", sub.SubCategoryCode);
            Assert.Equal("Zeta Sub", sub.TypeName);
        }

        [Fact]
        public void FeatureRetrieveGivesLongerChildrenWithTheirCategory()
        {
            // The request names only ZA, yet the feature comes back with its category Z as well.
            var response = (FeatureRetrieveResponse)new FeatureRetrieveService().Any(
                new FeatureRetrieve { SubCategoryCode = "ZA", CurrentPage = 1, RecordPerPage = 10 });
            Assert.Equal(0, response.State);
            Assert.Equal(1, response.RecordCount);
            var feature = Assert.Single(response.Features);
            Assert.Equal("ZA10000001", feature.FeatureCode);
            Assert.Equal("Z", feature.CategoryCode);
        }

        [Fact]
        public void AttributeRetrieveGivesTheFeaturesAttributesAndListedValues()
        {
            // The attribute is reached from the feature through the fc_binding row. Its code,
            // value type and unit come from fc_featureattribute, its organisation through
            // TDR-BROWSE, and its sub-category and category from the ZA and Z relations. The
            // listed value ZLV001 shows here as ZLV, split as in the listed-value test.
            var response = (AttributeRetrieveResponse)new AttributeRetrieveService().Any(
                new AttributeRetrieve { FeatureCode = "ZA10000001", CurrentPage = 1, RecordPerPage = 10 });
            Assert.Equal(0, response.State);
            var attribute = Assert.Single(response.Attributes);
            Assert.Equal("ZWD", attribute.Code);
            Assert.Equal("Real", attribute.ValueType);
            Assert.Equal("m", attribute.ValueMeasurementUnit);
            Assert.Equal("Zeta Agency", attribute.DefsrcOrganisationName);
            Assert.Equal("ZA", attribute.SubCategoryCode);
            Assert.Equal("Z", attribute.CategoryCode);
            Assert.Equal("ZLV", Assert.Single(attribute.ListedValues).Code);
        }

        [Fact]
        public void AttributeSearchTakesEachRowsOwnFeature()
        {
            // With FeatureCode empty and AttributeId given, the feature and category of each row
            // come from that attribute's own binding, not from the request.
            var response = (AttributeRetrieveResponse)new AttributeRetrieveService().Any(
                new AttributeRetrieve { FeatureCode = "", AttributeId = "TPT-ZA1", CurrentPage = 1, RecordPerPage = 10 });
            var attribute = Assert.Single(response.Attributes);
            Assert.Equal("ZA10000001", attribute.FeatureCode);
            Assert.Equal("Z", attribute.CategoryCode);
        }

        [Fact]
        public void ListedValueRetrieveSplitsTheCode()
        {
            // ZLV001 comes back split into Code ZLV and CodeDetail 001, with the label and
            // definition as seeded.
            var response = (ListedValueRetrieveResponse)new ListedValueRetrieveService().Any(
                new ListedValueRetrieve { AttributeId = "TPT-ZA1" });
            Assert.Equal(0, response.State);
            var value = Assert.Single(response.ListedValues);
            Assert.Equal("ZLV", value.Code);
            Assert.Equal("001", value.CodeDetail);
            Assert.Equal("Zeta listed", value.Label);
            Assert.Equal("zeta value", value.Definition);
        }

        [Fact]
        public void KugiTreeRetrieveNestsCategorySubCategoryAndFeature()
        {
            // Kode values nest by appending: ZA, the only child of Z, gets Z's Kode plus -1, and
            // ZA10000001, the only child of ZA, gets that plus -1 again; if Z had Kode 5, they
            // would be 5-1 and 5-1-1.
            var response = (KugiTreeRetrieveResponse)new KugiTreeRetrieveService().Any(new KugiTreeRetrieve());
            Assert.Equal(0, response.State);
            var category = response.KugiTrees.Single(t => t.Id == "Z");
            Assert.Equal(category.Kode + "-1", response.KugiTrees.Single(t => t.Id == "ZA").Kode);
            Assert.Equal(category.Kode + "-1-1", response.KugiTrees.Single(t => t.Id == "ZA10000001").Kode);
        }

        [Fact]
        public void KugiTreeMenuRetrieveNestsTheTree()
        {
            var response = (KugiTreeMenuRetrieveResponse)new KugiTreeMenuRetrieveService().Any(new KugiTreeMenuRetrieve());
            Assert.Equal(0, response.State);
            // The menu form carries the code Z in attributes.attribute3 and nests ZA as Z's single
            // child, with ZA10000001 below it.
            var category = response.KugiTreeMenus.Single(m => m.id == "Z");
            Assert.Equal("Z", category.attributes.attribute3);
            var sub = Assert.Single(category.children);
            Assert.Equal("ZA", sub.id);
            Assert.Equal("ZA10000001", Assert.Single(sub.children).id);
        }

        /// <summary>
        /// Search types 0 to 5 follow KugiSearchType's order: Atoms, Category, SubCategory,
        /// Feature, Attribute, ListedValue. Matching ignores case, as zetawidth, seeded only as the
        /// member name zetaWidth, finds ZWD, and the listed-value search returns the whole ZLV001,
        /// not the split form.
        /// </summary>
        [Theory]
        [InlineData(0, "zeta", "Z")]
        [InlineData(1, "zeta", "Z")]
        [InlineData(2, "zeta sub", "ZA")]
        [InlineData(3, "zeta feat", "ZA10000001")]
        [InlineData(4, "zetawidth", "ZWD")]
        [InlineData(5, "zeta listed", "ZLV001")]
        public void KugiSearchRetrieveFindsEachKind(int searchType, string searchValue, string code)
        {
            var response = (KugiSearchRetrieveResponse)new KugiSearchRetrieveService().Any(
                new KugiSearchRetrieve { SearchType = searchType, SearchValue = searchValue, CurrentPage = 1, RecordPerPage = 50 });
            Assert.Equal(0, response.State);
            Assert.Contains(response.SearchResults, r => r.Code == code);
            // RecordCount is expected to equal the rows on this one page of up to 50.
            Assert.Equal(response.SearchResults.Count, response.RecordCount);

            // Without a search value or paging fields, the same search type still lists the seeded
            // row.
            var all = (KugiSearchRetrieveResponse)new KugiSearchRetrieveService().Any(
                new KugiSearchRetrieve { SearchType = searchType });
            Assert.Contains(all.SearchResults, r => r.Code == code);
        }

        [Fact]
        public void KugiSearchWithNoMatchIsEmpty()
        {
            // No match is not an error: State stays 0, with a count of 0 and an empty list.
            var response = (KugiSearchRetrieveResponse)new KugiSearchRetrieveService().Any(
                new KugiSearchRetrieve { SearchType = 0, SearchValue = "no such zeta text", CurrentPage = 1, RecordPerPage = 10 });
            Assert.Equal(0, response.State);
            Assert.Equal(0, response.RecordCount);
            Assert.Empty(response.SearchResults);
        }
    }
}
