/*
 * Exercises the reference types, institutions, institution data, data services and users by
 * calling each service's Any directly and casting the result. Helpers create a type or an
 * institution through its service and then read the generated id back from the table by
 * description or name, since tests need that id to link rows. Test rows carry a TIU, tiu- or TIDS-
 * mark, and the constructor deletes marked rows before every test. Each test walks create,
 * retrieve, update and delete, including the "Data already exists" and "Data not found" messages
 * and the joined description fields that retrieves add.
 */
using JALVIREN.KUGI2015.Http.Operations;
using JALVIREN.KUGI2015.Http.Services;
using Xunit;

namespace JALVIREN.KUGI2015.Tests
{
    public class InstitutionUserTests
    {
        /// <summary>
        /// Runs before each test, because xUnit makes a new instance per test. Service rows, which
        /// point at institution data through id_institution_data, go first. Data and users go
        /// before institutions, and institutions before their types, so no row is deleted ahead of
        /// rows that name it.
        /// </summary>
        public InstitutionUserTests()
        {
            Db.Execute(
                "delete from iso.tm_institution_data_service where id_institution_data_service like 'TIDS-%'",
                "delete from iso.tm_institution_data where keyword like 'tiu-%'",
                "delete from iso.tm_user where username like 'tiu-%'",
                "delete from iso.tm_institution where name like 'TIU %'",
                "delete from iso.tr_institution_type where description like 'TIU %'",
                "delete from iso.tr_identity_type where description like 'TIU %'");
        }

        /// <summary>
        /// Fails the test at once if the create returns any message, then finds the generated id by
        /// its description. The description must therefore be unique, or the lookup may return
        /// another row.
        /// </summary>
        private static string InstitutionType(string description)
        {
            Assert.Equal(string.Empty, ((InstitutionTypeCreateResponse)new InstitutionTypeCreateService().Any(new InstitutionTypeCreate { Description = description })).Message);
            return (string)Db.Column("select id_institution_type from iso.tr_institution_type where description = '" + description + "'")[0];
        }

        /// <summary>
        /// Same pattern for identity types: assert the create, then find the id by description.
        /// </summary>
        private static string IdentityType(string description)
        {
            Assert.Equal(string.Empty, ((IdentityTypeCreateResponse)new IdentityTypeCreateService().Any(new IdentityTypeCreate { Description = description })).Message);
            return (string)Db.Column("select id_identity_type from iso.tr_identity_type where description = '" + description + "'")[0];
        }

        /// <summary>
        /// Unlike the type helpers, this one does not check the create message. If an institution
        /// of that name already exists, the lookup still returns that row's id. The type may be
        /// null when a test needs none.
        /// </summary>
        private static string Institution(string name, string type)
        {
            new InstitutionCreateService().Any(new InstitutionCreate { Name = name, IdInstitutionType = type, City = "Bogor", ContactPerson = "Budi", ContactPersonRole = "head", ContactPersonTelp = "0251" });
            return (string)Db.Column("select id_institution from iso.tm_institution where name = '" + name + "'")[0];
        }

        [Fact]
        public void IdentityTypeCreateRetrieveUpdateDelete()
        {
            var id = IdentityType("TIU Passport");
            // The same description again is refused, so identity type descriptions are unique.
            Assert.Equal("Data already exists", ((IdentityTypeCreateResponse)new IdentityTypeCreateService().Any(new IdentityTypeCreate { Description = "TIU Passport" })).Message);
            IdentityType("TIU Permit");

            // "tiu p" matches both TIU Passport and TIU Permit whatever the case. RecordCount
            // reports the 2 matches, while page 1 of size 1 carries one row.
            var page = (IdentityTypeRetrieveResponse)new IdentityTypeRetrieveService().Any(
                new IdentityTypeRetrieve { SearchField = "Description", SearchValue = "tiu p", CurrentPage = 1, RecordPerPage = 1 });
            Assert.Equal(2, page.RecordCount);
            Assert.Single(page.IdentityTypes);
            // This request is reused after the update and after the delete, so it keeps pointing
            // at the same row.
            var byId = new IdentityTypeRetrieve { IdIdentityType = id };
            Assert.Equal("TIU Passport", Assert.Single(((IdentityTypeRetrieveResponse)new IdentityTypeRetrieveService().Any(byId)).IdentityTypes).Description);

            // Update changes the description in place; the id found at create still finds the row.
            Assert.Equal(string.Empty, ((IdentityTypeUpdateResponse)new IdentityTypeUpdateService().Any(new IdentityTypeUpdate { IdIdentityType = id, Description = "TIU Card" })).Message);
            Assert.Equal("TIU Card", Assert.Single(((IdentityTypeRetrieveResponse)new IdentityTypeRetrieveService().Any(byId)).IdentityTypes).Description);

            Assert.Equal(string.Empty, ((IdentityTypeDeleteResponse)new IdentityTypeDeleteService().Any(new IdentityTypeDelete { IdIdentityType = id })).Message);
            // After delete, retrieve by id counts 0, and update and delete of the gone id both say
            // "Data not found".
            Assert.Equal(0, ((IdentityTypeRetrieveResponse)new IdentityTypeRetrieveService().Any(byId)).RecordCount);
            Assert.Equal("Data not found", ((IdentityTypeUpdateResponse)new IdentityTypeUpdateService().Any(new IdentityTypeUpdate { IdIdentityType = id, Description = "x" })).Message);
            Assert.Equal("Data not found", ((IdentityTypeDeleteResponse)new IdentityTypeDeleteService().Any(new IdentityTypeDelete { IdIdentityType = id })).Message);
        }

        [Fact]
        public void InstitutionTypeCreateRetrieveUpdateDelete()
        {
            // The lookup by id and the case-insensitive search on part of the description must
            // both reach this one row.
            var id = InstitutionType("TIU Ministry");
            var byId = new InstitutionTypeRetrieve { IdInstitutionType = id };
            var found = (InstitutionTypeRetrieveResponse)new InstitutionTypeRetrieveService().Any(byId);
            Assert.Equal(1, found.RecordCount);
            Assert.Equal("TIU Ministry", Assert.Single(found.InstitutionTypes).Description);
            var search = (InstitutionTypeRetrieveResponse)new InstitutionTypeRetrieveService().Any(
                new InstitutionTypeRetrieve { SearchField = "Description", SearchValue = "tiu min", CurrentPage = 1, RecordPerPage = 5 });
            // The search result carries the same generated id that the helper read from the table.
            Assert.Equal(id, Assert.Single(search.InstitutionTypes).IdInstitutionType);

            Assert.Equal(string.Empty, ((InstitutionTypeUpdateResponse)new InstitutionTypeUpdateService().Any(new InstitutionTypeUpdate { IdInstitutionType = id, Description = "TIU Agency" })).Message);
            Assert.Equal("TIU Agency", Assert.Single(((InstitutionTypeRetrieveResponse)new InstitutionTypeRetrieveService().Any(byId)).InstitutionTypes).Description);

            Assert.Equal(string.Empty, ((InstitutionTypeDeleteResponse)new InstitutionTypeDeleteService().Any(new InstitutionTypeDelete { IdInstitutionType = id })).Message);
            Assert.Equal(0, ((InstitutionTypeRetrieveResponse)new InstitutionTypeRetrieveService().Any(byId)).RecordCount);
            // Once the row is gone, update and delete both report "Data not found" instead of
            // failing silently.
            Assert.Equal("Data not found", ((InstitutionTypeUpdateResponse)new InstitutionTypeUpdateService().Any(new InstitutionTypeUpdate { IdInstitutionType = id, Description = "x" })).Message);
            Assert.Equal("Data not found", ((InstitutionTypeDeleteResponse)new InstitutionTypeDeleteService().Any(new InstitutionTypeDelete { IdInstitutionType = id })).Message);
        }

        [Fact]
        public void InstitutionCreateRetrieveUpdateDelete()
        {
            var type = InstitutionType("TIU Office");
            // Sent twice unchanged: the first create succeeds and the second is refused as a
            // duplicate.
            var create = new InstitutionCreate { Name = "TIU Survey Office", IdInstitutionType = type, City = "Bogor", ContactPerson = "Budi", ContactPersonRole = "head", ContactPersonTelp = "0251" };
            Assert.Equal(string.Empty, ((InstitutionCreateResponse)new InstitutionCreateService().Any(create)).Message);
            Assert.Equal("Data already exists", ((InstitutionCreateResponse)new InstitutionCreateService().Any(create)).Message);

            var search = (InstitutionRetrieveResponse)new InstitutionRetrieveService().Any(
                new InstitutionRetrieve { SearchField = "Name", SearchValue = "tiu survey", CurrentPage = 1, RecordPerPage = 5 });
            Assert.Equal(1, search.RecordCount);
            var found = Assert.Single(search.Institutions);
            // Retrieve joins the institution type and returns its description next to the
            // institution's own contact fields.
            Assert.Equal("TIU Office", found.InstitutionTypeDescription);
            Assert.Equal("Budi", found.ContactPerson);
            Assert.Equal("head", found.ContactPersonRole);
            Assert.Equal("0251", found.ContactPersonTelp);

            // The update resends name and type along with the changed city and contact person.
            var update = new InstitutionUpdate { IdInstitution = found.IdInstitution, IdInstitutionType = type, Name = "TIU Survey Office", City = "Depok", ContactPerson = "Sari" };
            Assert.Equal(string.Empty, ((InstitutionUpdateResponse)new InstitutionUpdateService().Any(update)).Message);
            var byId = new InstitutionRetrieve { IdInstitution = found.IdInstitution };
            found = Assert.Single(((InstitutionRetrieveResponse)new InstitutionRetrieveService().Any(byId)).Institutions);
            Assert.Equal("Depok", found.City);
            Assert.Equal("Sari", found.ContactPerson);

            Assert.Equal(string.Empty, ((InstitutionDeleteResponse)new InstitutionDeleteService().Any(new InstitutionDelete { IdInstitution = found.IdInstitution })).Message);
            Assert.Equal(0, ((InstitutionRetrieveResponse)new InstitutionRetrieveService().Any(byId)).RecordCount);
            // After delete, the same update request gets "Data not found".
            Assert.Equal("Data not found", ((InstitutionUpdateResponse)new InstitutionUpdateService().Any(update)).Message);
            Assert.Equal("Data not found", ((InstitutionDeleteResponse)new InstitutionDeleteService().Any(new InstitutionDelete { IdInstitution = found.IdInstitution })).Message);
        }

        [Fact]
        public void InstitutionDataCreateRetrieveUpdateDelete()
        {
            // An institution with no type is enough to own data rows.
            var institution = Institution("TIU Data Office", null);
            // The value given as Wms comes back as Metadata on retrieve.
            var create = new InstitutionDataCreate { IdInstitution = institution, Keyword = "tiu-roads", Wms = "http://example.org/wms", Description = "road data" };
            Assert.Equal(string.Empty, ((InstitutionDataCreateResponse)new InstitutionDataCreateService().Any(create)).Message);

            // Retrieve filters by institution and keyword together and takes page settings.
            var byKeyword = (InstitutionDataRetrieveResponse)new InstitutionDataRetrieveService().Any(
                new InstitutionDataRetrieve { IdInstitution = institution, Keyword = "tiu-roads", CurrentPage = 1, RecordPerPage = 5 });
            Assert.Equal(1, byKeyword.RecordCount);
            var found = Assert.Single(byKeyword.InstitutionDatas);
            Assert.Equal("http://example.org/wms", found.Metadata);
            Assert.Equal("road data", found.Description);
            // The institution's name and city are joined onto the data row.
            Assert.Equal("TIU Data Office", found.InstitutionName);
            Assert.Equal("Bogor", found.InstitutionCity);

            // Every field is resent, with a new keyword, link and description.
            var update = new InstitutionDataUpdate { IdInstitutionData = found.IdInstitutionData, IdInstitution = institution, Keyword = "tiu-rivers", Wms = "http://example.org/wms2", Description = "river data" };
            Assert.Equal(string.Empty, ((InstitutionDataUpdateResponse)new InstitutionDataUpdateService().Any(update)).Message);
            var byId = new InstitutionDataRetrieve { IdInstitutionData = found.IdInstitutionData };
            found = Assert.Single(((InstitutionDataRetrieveResponse)new InstitutionDataRetrieveService().Any(byId)).InstitutionDatas);
            Assert.Equal("tiu-rivers", found.Keyword);
            Assert.Equal("http://example.org/wms2", found.Metadata);

            Assert.Equal(string.Empty, ((InstitutionDataDeleteResponse)new InstitutionDataDeleteService().Any(new InstitutionDataDelete { IdInstitutionData = found.IdInstitutionData })).Message);
            Assert.Equal(0, ((InstitutionDataRetrieveResponse)new InstitutionDataRetrieveService().Any(byId)).RecordCount);
            Assert.Equal("Data not found", ((InstitutionDataUpdateResponse)new InstitutionDataUpdateService().Any(update)).Message);
            Assert.Equal("Data not found", ((InstitutionDataDeleteResponse)new InstitutionDataDeleteService().Any(new InstitutionDataDelete { IdInstitutionData = found.IdInstitutionData })).Message);
        }

        [Fact]
        public void InstitutionDataServiceRetrieveByIdAndPaged()
        {
            // A separate institution and data row keep this test apart from the data test above.
            var institution = Institution("TIU Service Office", null);
            new InstitutionDataCreateService().Any(new InstitutionDataCreate { IdInstitution = institution, Keyword = "tiu-services" });
            var data = (string)Db.Column("select id_institution_data from iso.tm_institution_data where keyword = 'tiu-services'")[0];
            // No service creates data services here; both rows are inserted directly, pointing at
            // the same data row.
            Db.Execute(
                "insert into iso.tm_institution_data_service (id_institution_data_service, id_institution_data, service_type, service_name, url) values " +
                "('TIDS-1', '" + data + "', 'WMS', 'roads', 'http://example.org/wms'), ('TIDS-2', '" + data + "', 'WFS', 'rivers', 'http://example.org/wfs')");

            // Page 2 of size 1: RecordCount is 2 for all service rows of that data, and the page
            // holds TIDS-2, the second.
            var byData = (InstitutionDataServiceRetrieveResponse)new InstitutionDataServiceRetrieveService().Any(
                new InstitutionDataServiceRetrieve { IdInstitutionData = data, CurrentPage = 2, RecordPerPage = 1 });
            Assert.Equal(2, byData.RecordCount);
            Assert.Equal("TIDS-2", Assert.Single(byData.InstitutionDataServices).IdInstitutionDataService);

            var byId = (InstitutionDataServiceRetrieveResponse)new InstitutionDataServiceRetrieveService().Any(
                new InstitutionDataServiceRetrieve { IdInstitutionDataService = "TIDS-1" });
            var found = Assert.Single(byId.InstitutionDataServices);
            Assert.Equal("WMS", found.ServiceType);
            Assert.Equal("http://example.org/wms", found.Url);

            // An unknown id is not an error: State stays 0, and the list is empty rather than
            // null.
            var none = (InstitutionDataServiceRetrieveResponse)new InstitutionDataServiceRetrieveService().Any(
                new InstitutionDataServiceRetrieve { IdInstitutionDataService = "TIDS-none" });
            Assert.Equal(0, none.State);
            Assert.Empty(none.InstitutionDataServices);
        }

        [Fact]
        public void UserCreateRetrieveUpdateLoginDelete()
        {
            var identity = IdentityType("TIU National Id");
            var institution = Institution("TIU User Office", null);
            // OtherIdentityType and IdentityNumber are stored along with the identity type and the
            // institution.
            var create = new UserCreate { Username = "tiu-ani", Password = "secret", Email = "ani@example.org", Fullname = "Ani", IdIdentityType = identity, OtherIdentityType = "none", IdentityNumber = "123", IdInstitution = institution };
            Assert.Equal(string.Empty, ((UserCreateResponse)new UserCreateService().Any(create)).Message);
            // Repeating the same create is refused.
            Assert.Equal("Data already exists", ((UserCreateResponse)new UserCreateService().Any(create)).Message);

            // "tiu-an" finds tiu-ani by part of the username.
            var search = (UserRetrieveResponse)new UserRetrieveService().Any(new UserRetrieve { SearchField = "Username", SearchValue = "tiu-an", CurrentPage = 1, RecordPerPage = 5 });
            Assert.Equal(1, search.RecordCount);
            var found = Assert.Single(search.Users);
            // Identity type and institution come back joined. A user created without a status
            // reads "Tidak Aktif" as its status description.
            Assert.Equal("TIU National Id", found.IdentityTypeDescription);
            Assert.Equal("none", found.OtherIdentityType);
            Assert.Equal("TIU User Office", found.InstitutionName);
            Assert.Equal("Tidak Aktif", found.UserStatusDescription);
            // Retrieve returns the password as null.
            Assert.Null(found.Password);
            // A search on Password with a value no user has still counts every user, so Password
            // is not applied as a search field; the unfiltered count is the reference.
            var all = (UserRetrieveResponse)new UserRetrieveService().Any(new UserRetrieve());
            Assert.Equal(all.RecordCount, ((UserRetrieveResponse)new UserRetrieveService().Any(new UserRetrieve { SearchField = "Password", SearchValue = "tiu-nomatch" })).RecordCount);

            var login = new UserLogin { Username = "tiu-ani", Password = "secret" };
            // A login with the right password, made before the status change, gives a User object
            // whose IdUser is null rather than a null User, so callers must check IdUser.
            Assert.Null(((UserLoginResponse)new UserLoginService().Any(login)).User.IdUser);

            // UserStatus 1 is set here together with a new full name; the other fields are resent.
            var update = new UserUpdate { IdUser = found.IdUser, Username = "tiu-ani", Password = "secret", Email = "ani@example.org", Fullname = "Ani Lestari", IdIdentityType = identity, IdInstitution = institution, UserStatus = 1 };
            Assert.Equal(string.Empty, ((UserUpdateResponse)new UserUpdateService().Any(update)).Message);
            var byId = new UserRetrieve { IdUser = found.IdUser };
            Assert.Equal("Ani Lestari", Assert.Single(((UserRetrieveResponse)new UserRetrieveService().Any(byId)).Users).Fullname);

            // After that update, the same login returns the user with its id and the joined
            // institution name.
            var user = ((UserLoginResponse)new UserLoginService().Any(login)).User;
            Assert.Equal(found.IdUser, user.IdUser);
            Assert.Equal("TIU User Office", user.InstitutionName);
            // A wrong password gives the user with an empty id again.
            login.Password = "wrong";
            Assert.Null(((UserLoginResponse)new UserLoginService().Any(login)).User.IdUser);

            Assert.Equal(string.Empty, ((UserDeleteResponse)new UserDeleteService().Any(new UserDelete { IdUser = found.IdUser })).Message);
            Assert.Equal(0, ((UserRetrieveResponse)new UserRetrieveService().Any(byId)).RecordCount);
            // Once the user is deleted, update and delete both report "Data not found".
            Assert.Equal("Data not found", ((UserUpdateResponse)new UserUpdateService().Any(update)).Message);
            Assert.Equal("Data not found", ((UserDeleteResponse)new UserDeleteService().Any(new UserDelete { IdUser = found.IdUser })).Message);
        }
    }
}
