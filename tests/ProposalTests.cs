/*
 * Tests the proposals on categories, sub-categories, features, attributes and listed values, each
 * through its own create, retrieve, update and delete services plus a validation method of
 * ReferenceService. The constructor makes sure the tprop user and its institution exist and
 * deletes that user's earlier proposals from the five tx tables. The BrowseData fixture, built
 * once for the class, supplies the catalogue, category Z, sub-category ZA and feature ZA10000001
 * that proposals point at. Each test creates a proposal, repeats it to see the refusal, adds a
 * second with one field changed, then updates, validates and deletes the first. It finally checks
 * that update, delete and validation of the gone id all report "Data not found".
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Services;
using JALVIREN.KUGI2015.Service;
using Xunit;

namespace JALVIREN.KUGI2015.Tests
{
    /// <summary>
    /// Proposals of each kind by the user tprop of the Proposal Test Institute, linked to the
    /// catalogue rows of BrowseData. The code refuses a create when a proposal of that kind already
    /// has the same name, type and status, so each test first removes the user's own proposals.
    /// </summary>
    public class ProposalTests : IClassFixture<BrowseData>
    {
        /// <summary>
        /// Id of the tprop user, read back after the user create; every proposal in these tests is
        /// filed under it.
        /// </summary>
        private readonly string user;
        /// <summary>
        /// Supplies the validation methods; each test instance gets its own.
        /// </summary>
        private readonly IReferenceService service = new ReferenceService();

        public ProposalTests()
        {
            // These creates run before every test. From the second run on they may be refused as
            // duplicates, but the lookups by name and username still find the existing rows, so
            // the ids stay usable.
            new InstitutionCreateService().Any(new InstitutionCreate { Name = "Proposal Test Institute" });
            var institution = (string)Db.Column("select id_institution from iso.tm_institution where name = 'Proposal Test Institute'")[0];
            new UserCreateService().Any(new UserCreate { Username = "tprop", Password = "p", Email = "tprop@example.org", Fullname = "Tess Prop", IdInstitution = institution });
            user = (string)Db.Column("select id_user from iso.tm_user where username = 'tprop'")[0];
            // Only this user's proposals are removed, so the duplicate rule does not trip on rows
            // left by an earlier test.
            foreach (var table in new[] { "tx_category", "tx_sub_category", "tx_feature", "tx_attribute", "tx_listed_value" })
                Db.Execute("delete from iso." + table + " where id_user = '" + user + "'");
        }

        /// <summary>
        /// Checks the status pair passed in, plus the values every proposal here shares: the type
        /// description for ProposalType 3 and the joined user name and institution name.
        /// </summary>
        private static void AssertJoined(int status, string statusDescription, int actualStatus, string actualDescription, string typeDescription, string fullname, string institution)
        {
            Assert.Equal(status, actualStatus);
            Assert.Equal(statusDescription, actualDescription);
            Assert.Equal("Usulan Perubahan", typeDescription);
            Assert.Equal("Tess Prop", fullname);
            Assert.Equal("Proposal Test Institute", institution);
        }

        [Fact]
        public void ProposalCategoryCreateRetrieveUpdateValidateDelete()
        {
            // Created with status 1024; the retrieve below expects the matching description for
            // that value.
            var create = new ProposalCategoryCreate { TypeName = "Proposed Cat", IdFeatureCatalogue = "TCAT-BROWSE", DefsrcEdition = "1", ProposalType = 3, ProposalStatus = 1024, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalCategoryCreateResponse)new ProposalCategoryCreateService().Any(create)).Message);
            // The same type name, type and status is refused.
            Assert.Equal("Data already exists", ((ProposalCategoryCreateResponse)new ProposalCategoryCreateService().Any(create)).Message);
            // Changing only the type name lets the second create through.
            create.TypeName = "Second Cat";
            Assert.Equal(string.Empty, ((ProposalCategoryCreateResponse)new ProposalCategoryCreateService().Any(create)).Message);

            // SearchField takes a column with its table alias, here a.id_user. Page 2 of size 1
            // holds the later of this user's two proposals, and RecordCount counts both.
            var search = new ProposalCategoryRetrieve { SearchField = "a.id_user", SearchValue = user, CurrentPage = 2, RecordPerPage = 1 };
            var page = (ProposalCategoryRetrieveResponse)new ProposalCategoryRetrieveService().Any(search);
            Assert.Equal(2, page.RecordCount);
            Assert.Equal("Second Cat", Assert.Single(page.ProposalCategories).TypeName);

            search.CurrentPage = 1;
            // Page 1 holds the first proposal, whose id drives the rest of the test.
            var id = Assert.Single(((ProposalCategoryRetrieveResponse)new ProposalCategoryRetrieveService().Any(search)).ProposalCategories).CategoryId;
            var byId = new ProposalCategoryRetrieve { Id = id };
            var found = Assert.Single(((ProposalCategoryRetrieveResponse)new ProposalCategoryRetrieveService().Any(byId)).ProposalCategories);
            Assert.Equal("Proposed Cat", found.TypeName);
            // The IdFeatureCatalogue given at create comes back as Name.
            Assert.Equal("TCAT-BROWSE", found.Name);
            AssertJoined(1024, "Pembatalan", found.ProposalStatus, found.ProposalStatusDescription, found.ProposalTypeDescription, found.UserFullname, found.InstitutionName);

            // The update renames the proposal and moves its status to 2.
            var update = new ProposalCategoryUpdate { CategoryId = id, TypeName = "Changed Cat", ProposalType = 3, ProposalStatus = 2, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalCategoryUpdateResponse)new ProposalCategoryUpdateService().Any(update)).Message);
            Assert.Equal("Changed Cat", Assert.Single(((ProposalCategoryRetrieveResponse)new ProposalCategoryRetrieveService().Any(byId)).ProposalCategories).TypeName);

            // Validation returns an empty message on success and changes the stored status, which
            // the retrieve after it shows through the status description.
            Assert.Equal(string.Empty, service.ProposalCategoryValidation(id));
            found = Assert.Single(((ProposalCategoryRetrieveResponse)new ProposalCategoryRetrieveService().Any(byId)).ProposalCategories);
            Assert.Equal("Pengesahan", found.ProposalStatusDescription);

            // Deleting by id succeeds, and retrieve by the same id then counts 0.
            Assert.Equal(string.Empty, ((ProposalCategoryDeleteResponse)new ProposalCategoryDeleteService().Any(new ProposalCategoryDelete { CategoryId = id })).Message);
            Assert.Equal(0, ((ProposalCategoryRetrieveResponse)new ProposalCategoryRetrieveService().Any(byId)).RecordCount);

            update.CategoryId = id;
            Assert.Equal("Data not found", ((ProposalCategoryUpdateResponse)new ProposalCategoryUpdateService().Any(update)).Message);
            Assert.Equal("Data not found", ((ProposalCategoryDeleteResponse)new ProposalCategoryDeleteService().Any(new ProposalCategoryDelete { CategoryId = id })).Message);
            // Validating a deleted proposal reports "Data not found", like update and delete.
            Assert.Equal("Data not found", service.ProposalCategoryValidation(id));
        }

        [Fact]
        public void ProposalSubCategoryCreateRetrieveUpdateValidateDelete()
        {
            // A parent category proposal of this user gives the sub-category a category id. It is
            // read from tx_category by user, which finds it because the constructor cleared this
            // user's rows.
            new ProposalCategoryCreateService().Any(new ProposalCategoryCreate { TypeName = "Parent", ProposalType = 2, ProposalStatus = 1, IdUser = user });
            var categoryId = (string)Db.Column("select category_id from iso.tx_category where id_user = '" + user + "'")[0];

            // The sub-category carries both the parent proposal's id and the fixture's category
            // code Z.
            var create = new ProposalSubCategoryCreate { CategoryId = categoryId, CategoryCode = "Z", TypeName = "Proposed Sub", ProposalType = 3, ProposalStatus = 1024, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalSubCategoryCreateResponse)new ProposalSubCategoryCreateService().Any(create)).Message);
            Assert.Equal("Data already exists", ((ProposalSubCategoryCreateResponse)new ProposalSubCategoryCreateService().Any(create)).Message);
            create.TypeName = "Other Sub";
            Assert.Equal(string.Empty, ((ProposalSubCategoryCreateResponse)new ProposalSubCategoryCreateService().Any(create)).Message);

            // The type name search spans every user, so the predicate picks this user's row.
            var search = (ProposalSubCategoryRetrieveResponse)new ProposalSubCategoryRetrieveService().Any(
                new ProposalSubCategoryRetrieve { SearchField = "a.typename", SearchValue = "Proposed Sub", CurrentPage = 1, RecordPerPage = 10 });
            var id = Assert.Single(search.ProposalSubCategories, s => s.IdUser == user).SubCategoryId;
            var byId = new ProposalSubCategoryRetrieve { SubCategoryId = id };
            var found = Assert.Single(((ProposalSubCategoryRetrieveResponse)new ProposalSubCategoryRetrieveService().Any(byId)).ProposalSubCategories);
            // CategoryId and CategoryCode are both kept on the sub-category.
            Assert.Equal(categoryId, found.CategoryId);
            Assert.Equal("Z", found.CategoryCode);
            AssertJoined(1024, "Pembatalan", found.ProposalStatus, found.ProposalStatusDescription, found.ProposalTypeDescription, found.UserFullname, found.InstitutionName);

            var update = new ProposalSubCategoryUpdate { SubCategoryId = id, CategoryCode = "Z", TypeName = "Changed Sub", ProposalType = 3, ProposalStatus = 2, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalSubCategoryUpdateResponse)new ProposalSubCategoryUpdateService().Any(update)).Message);
            Assert.Equal("Changed Sub", Assert.Single(((ProposalSubCategoryRetrieveResponse)new ProposalSubCategoryRetrieveService().Any(byId)).ProposalSubCategories).TypeName);

            // After validation the stored status reads 512, up from the 2 set by the update.
            Assert.Equal(string.Empty, service.ProposalSubCategoryValidation(id));
            Assert.Equal(512, Assert.Single(((ProposalSubCategoryRetrieveResponse)new ProposalSubCategoryRetrieveService().Any(byId)).ProposalSubCategories).ProposalStatus);

            Assert.Equal(string.Empty, ((ProposalSubCategoryDeleteResponse)new ProposalSubCategoryDeleteService().Any(new ProposalSubCategoryDelete { SubCategoryId = id })).Message);
            Assert.Equal(0, ((ProposalSubCategoryRetrieveResponse)new ProposalSubCategoryRetrieveService().Any(byId)).RecordCount);
            Assert.Equal("Data not found", ((ProposalSubCategoryUpdateResponse)new ProposalSubCategoryUpdateService().Any(update)).Message);
            Assert.Equal("Data not found", ((ProposalSubCategoryDeleteResponse)new ProposalSubCategoryDeleteService().Any(new ProposalSubCategoryDelete { SubCategoryId = id })).Message);
            Assert.Equal("Data not found", service.ProposalSubCategoryValidation(id));
        }

        [Fact]
        public void ProposalFeatureCreateRetrieveUpdateValidateDelete()
        {
            // Points at sub-category ZA of category Z from the fixture.
            var create = new ProposalFeatureCreate { CategoryCode = "Z", SubCategoryCode = "ZA", TypeName = "Proposed Feature", ProposalType = 3, ProposalStatus = 1024, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalFeatureCreateResponse)new ProposalFeatureCreateService().Any(create)).Message);
            Assert.Equal("Data already exists", ((ProposalFeatureCreateResponse)new ProposalFeatureCreateService().Any(create)).Message);

            // The lookup by sub-category code runs before the second create, so this user has
            // exactly one feature at that point; ZA rows of other users are filtered out by the
            // predicate.
            var bySub = (ProposalFeatureRetrieveResponse)new ProposalFeatureRetrieveService().Any(new ProposalFeatureRetrieve { SubCategoryCode = "ZA" });
            var id = Assert.Single(bySub.ProposalFeatures, f => f.IdUser == user).FeatureId;
            create.TypeName = "Other Feature";
            Assert.Equal(string.Empty, ((ProposalFeatureCreateResponse)new ProposalFeatureCreateService().Any(create)).Message);
            var byId = new ProposalFeatureRetrieve { FeatureId = id };
            var found = Assert.Single(((ProposalFeatureRetrieveResponse)new ProposalFeatureRetrieveService().Any(byId)).ProposalFeatures);
            Assert.Equal("Z", found.CategoryCode);
            Assert.Equal("ZA", found.SubCategoryCode);
            AssertJoined(1024, "Pembatalan", found.ProposalStatus, found.ProposalStatusDescription, found.ProposalTypeDescription, found.UserFullname, found.InstitutionName);

            var update = new ProposalFeatureUpdate { FeatureId = id, SubCategoryCode = "ZA", TypeName = "Changed Feature", ProposalType = 3, ProposalStatus = 2, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalFeatureUpdateResponse)new ProposalFeatureUpdateService().Any(update)).Message);
            Assert.Equal("Changed Feature", Assert.Single(((ProposalFeatureRetrieveResponse)new ProposalFeatureRetrieveService().Any(byId)).ProposalFeatures).TypeName);

            // As with sub-categories, validation succeeds and the status goes from 2 to 512.
            Assert.Equal(string.Empty, service.ProposalFeatureValidation(id));
            Assert.Equal(512, Assert.Single(((ProposalFeatureRetrieveResponse)new ProposalFeatureRetrieveService().Any(byId)).ProposalFeatures).ProposalStatus);

            Assert.Equal(string.Empty, ((ProposalFeatureDeleteResponse)new ProposalFeatureDeleteService().Any(new ProposalFeatureDelete { FeatureId = id })).Message);
            Assert.Equal(0, ((ProposalFeatureRetrieveResponse)new ProposalFeatureRetrieveService().Any(byId)).RecordCount);
            Assert.Equal("Data not found", ((ProposalFeatureUpdateResponse)new ProposalFeatureUpdateService().Any(update)).Message);
            Assert.Equal("Data not found", ((ProposalFeatureDeleteResponse)new ProposalFeatureDeleteService().Any(new ProposalFeatureDelete { FeatureId = id })).Message);
            Assert.Equal("Data not found", service.ProposalFeatureValidation(id));
        }

        [Fact]
        public void ProposalAttributeCreateRetrieveUpdateValidateDelete()
        {
            // A proposed attribute on fixture feature ZA10000001, with cardinality 1 and a value
            // type.
            var create = new ProposalAttributeCreate { FeatureCode = "ZA10000001", Code = "PWD", Definition = "proposed width", Cardinality = 1, ValueType = "Real", ProposalType = 3, ProposalStatus = 1024, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalAttributeCreateResponse)new ProposalAttributeCreateService().Any(create)).Message);
            // The same request again is refused; the second create below changes only the code.
            Assert.Equal("Data already exists", ((ProposalAttributeCreateResponse)new ProposalAttributeCreateService().Any(create)).Message);

            // Found by feature code before the second create, so this user has a single attribute
            // there.
            var byFeature = (ProposalAttributeRetrieveResponse)new ProposalAttributeRetrieveService().Any(new ProposalAttributeRetrieve { FeatureCode = "ZA10000001" });
            var id = Assert.Single(byFeature.ProposalAttributes, a => a.IdUser == user).AttributeId;
            create.Code = "PHT";
            Assert.Equal(string.Empty, ((ProposalAttributeCreateResponse)new ProposalAttributeCreateService().Any(create)).Message);
            var byId = new ProposalAttributeRetrieve { AttributeId = id };
            var found = Assert.Single(((ProposalAttributeRetrieveResponse)new ProposalAttributeRetrieveService().Any(byId)).ProposalAttributes);
            Assert.Equal("PWD", found.Code);
            Assert.Equal("proposed width", found.Definition);
            Assert.Equal("ZA10000001", found.FeatureCode);
            AssertJoined(1024, "Pembatalan", found.ProposalStatus, found.ProposalStatusDescription, found.ProposalTypeDescription, found.UserFullname, found.InstitutionName);

            // The update resends the feature and the code with a new definition.
            var update = new ProposalAttributeUpdate { AttributeId = id, FeatureCode = "ZA10000001", Code = "PWD", Definition = "changed width", ProposalType = 3, ProposalStatus = 2, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalAttributeUpdateResponse)new ProposalAttributeUpdateService().Any(update)).Message);
            Assert.Equal("changed width", Assert.Single(((ProposalAttributeRetrieveResponse)new ProposalAttributeRetrieveService().Any(byId)).ProposalAttributes).Definition);

            Assert.Equal(string.Empty, service.ProposalAttributeValidation(id));
            Assert.Equal(512, Assert.Single(((ProposalAttributeRetrieveResponse)new ProposalAttributeRetrieveService().Any(byId)).ProposalAttributes).ProposalStatus);

            Assert.Equal(string.Empty, ((ProposalAttributeDeleteResponse)new ProposalAttributeDeleteService().Any(new ProposalAttributeDelete { AttributeId = id })).Message);
            Assert.Equal(0, ((ProposalAttributeRetrieveResponse)new ProposalAttributeRetrieveService().Any(byId)).RecordCount);
            Assert.Equal("Data not found", ((ProposalAttributeUpdateResponse)new ProposalAttributeUpdateService().Any(update)).Message);
            Assert.Equal("Data not found", ((ProposalAttributeDeleteResponse)new ProposalAttributeDeleteService().Any(new ProposalAttributeDelete { AttributeId = id })).Message);
            Assert.Equal("Data not found", service.ProposalAttributeValidation(id));
        }

        [Fact]
        public void ProposalListedValueCreateRetrieveUpdateValidateDelete()
        {
            // A parent attribute proposal of this user, with type 2 and status 1, gives the listed
            // values an attribute id. It is read back by user from tx_attribute.
            new ProposalAttributeCreateService().Any(new ProposalAttributeCreate { FeatureCode = "ZA10000001", Code = "PWD", ProposalType = 2, ProposalStatus = 1, IdUser = user });
            var attributeId = (string)Db.Column("select attribute_id from iso.tx_attribute where id_user = '" + user + "'")[0];

            // AttributeCode zetaWidth is given here; the code lookup below finds the row under
            // another code.
            var create = new ProposalListedValueCreate { AttributeId = attributeId, AttributeCode = "zetaWidth", Label = "Proposed value", DefsrcOrganisationName = "Zeta Agency", ProposalType = 3, ProposalStatus = 1024, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalListedValueCreateResponse)new ProposalListedValueCreateService().Any(create)).Message);
            Assert.Equal("Data already exists", ((ProposalListedValueCreateResponse)new ProposalListedValueCreateService().Any(create)).Message);

            var byAttribute = (ProposalListedValueRetrieveResponse)new ProposalListedValueRetrieveService().Any(new ProposalListedValueRetrieve { AttributeId = attributeId });
            // Only the first value exists for that attribute so far, so Single holds.
            var id = Assert.Single(byAttribute.ProposalListedValues).ListedValueId;
            create.Label = "Other value";
            Assert.Equal(string.Empty, ((ProposalListedValueCreateResponse)new ProposalListedValueCreateService().Any(create)).Message);
            // Retrieve by code TPT-ZA1 must include the proposal even though the create passed a
            // different AttributeCode, so this filter does not match on the code given at create.
            var byCode = (ProposalListedValueRetrieveResponse)new ProposalListedValueRetrieveService().Any(new ProposalListedValueRetrieve { AttributeCode = "TPT-ZA1" });
            Assert.Contains(byCode.ProposalListedValues, v => v.ListedValueId == id);
            var byId = new ProposalListedValueRetrieve { ListedValueId = id };
            var found = Assert.Single(((ProposalListedValueRetrieveResponse)new ProposalListedValueRetrieveService().Any(byId)).ProposalListedValues);
            Assert.Equal("Proposed value", found.Label);
            // The organisation name given at create is stored on the listed value.
            Assert.Equal("Zeta Agency", found.DefsrcOrganisationName);
            AssertJoined(1024, "Pembatalan", found.ProposalStatus, found.ProposalStatusDescription, found.ProposalTypeDescription, found.UserFullname, found.InstitutionName);

            // The update keeps the attribute id and changes the label, moving the status to 2.
            var update = new ProposalListedValueUpdate { ListedValueId = id, AttributeId = attributeId, Label = "Changed value", ProposalType = 3, ProposalStatus = 2, IdUser = user };
            Assert.Equal(string.Empty, ((ProposalListedValueUpdateResponse)new ProposalListedValueUpdateService().Any(update)).Message);
            Assert.Equal("Changed value", Assert.Single(((ProposalListedValueRetrieveResponse)new ProposalListedValueRetrieveService().Any(byId)).ProposalListedValues).Label);

            // Validation succeeds, and the status then reads 512.
            Assert.Equal(string.Empty, service.ProposalListedValueValidation(id));
            Assert.Equal(512, Assert.Single(((ProposalListedValueRetrieveResponse)new ProposalListedValueRetrieveService().Any(byId)).ProposalListedValues).ProposalStatus);

            Assert.Equal(string.Empty, ((ProposalListedValueDeleteResponse)new ProposalListedValueDeleteService().Any(new ProposalListedValueDelete { ListedValueId = id })).Message);
            Assert.Equal(0, ((ProposalListedValueRetrieveResponse)new ProposalListedValueRetrieveService().Any(byId)).RecordCount);
            Assert.Equal("Data not found", ((ProposalListedValueUpdateResponse)new ProposalListedValueUpdateService().Any(update)).Message);
            Assert.Equal("Data not found", ((ProposalListedValueDeleteResponse)new ProposalListedValueDeleteService().Any(new ProposalListedValueDelete { ListedValueId = id })).Message);
            // After delete, update, delete and validation of the id all report "Data not found".
            Assert.Equal("Data not found", service.ProposalListedValueValidation(id));
        }
    }
}
