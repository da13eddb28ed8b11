/*
 * Creates, updates, deletes and queries users, institution data records and institution data
 * services through NHibernate, and checks user logins. Each write method opens its own session
 * scope and transaction, loads or builds an entity, commits, and returns an empty string on
 * success or a message string otherwise; an exception is rolled back and its message returned
 * instead of thrown. Each read method opens a scope with FlushMode.Never and builds a Criteria
 * query. The RetrieveRecordCount and Retrieve pairs apply the same filters, so a count can be used
 * to size the pages that Retrieve returns. A user created here gets status 0, and login only
 * matches status 1.
 */
using System;
using System.Collections.Generic;
using JALVIREN.KUGI2015.Domain;
using JALVIREN.KUGI2015.Domain.Mapping;
using Infrastructure.Data.NHibernate;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Mapping;
using NHibernate.Transform;
using NHibernate.SqlCommand;
using Infrastructure.Core;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Service
{
    public partial class ReferenceService : IReferenceService
    {
        #region User
        /// <summary>
        /// Returns String.Empty on success, "Data already exists" if the username is taken, or an
        /// exception message. The new user always starts with UserStatus 0, which UserLogin does
        /// not accept until UserUpdate sets it to 1.
        /// </summary>
        public String UserCreate(String username, String password, String email, String fullname, String idIdentityType, String otherIdentityType, String identityNumber, String idInstitution, String otherInstitution, String description)
        {
            using (SessionScope scope = new SessionScope())
            {
                ISession session = scope.Session;

                using (ITransaction trans = session.BeginTransaction())
                {
                    try
                    {
                        // Uniqueness is checked by Username only. UniqueResult throws if more than
                        // one stored row matches, and the catch block turns that into a returned
                        // message.
                        TmUser tmUser = DetachedCriteria.For<TmUser>()
                            .Add(Restrictions.Eq("Username", username))
                            .GetExecutableCriteria(session)
                            .UniqueResult<TmUser>();
                        if (tmUser == null)
                        {
                            tmUser = new TmUser();
                            // The key is generated here as a new Guid string, so callers never
                            // supply it; a later update or delete must use this value as idUser.
                            tmUser.Id = Guid.NewGuid().ToString();
                            tmUser.Username = username;
                            tmUser.Password = password;
                            tmUser.Email = email;
                            tmUser.Fullname = fullname;
                            tmUser.OtherIdentityType = otherIdentityType;
                            tmUser.IdentityNumber = identityNumber;
                            tmUser.OtherInstitution = otherInstitution;
                            tmUser.Description = description;
                            tmUser.UserStatus = 0;
                            // If no identity type has the given id, the user is saved without one.
                            // The same applies to the institution lookup below, so a bad id does
                            // not stop the insert.
                            TrIdentityType trIdentityType = scope.Session.CreateCriteria(typeof(TrIdentityType))
                                .Add(Restrictions.Eq("Id", idIdentityType))
                                .UniqueResult<TrIdentityType>();
                            if (trIdentityType != null)
                            {
                                tmUser.IdentityType = trIdentityType;
                            }
                            TmInstitution tmInstitution = scope.Session.CreateCriteria(typeof(TmInstitution))
                                .Add(Restrictions.Eq("Id", idInstitution))
                                .UniqueResult<TmInstitution>();
                            if (tmInstitution != null)
                            {
                                tmUser.Institution = tmInstitution;
                            }
                            // Save schedules the insert, and Commit flushes it. A database error
                            // at that point, such as a constraint violation, goes to the catch
                            // block.
                            session.Save(tmUser);
                            trans.Commit();

                            return String.Empty; //successful
                        }
                        else
                        {
                            // Nothing has been written on this path. The transaction is neither
                            // committed nor rolled back here; it is ended when the using block
                            // disposes it.
                            return "Data already exists";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Rollback runs before the message is returned, so a failed create leaves
                        // no partial row.
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites every scalar field with the values passed, including Password and UserStatus,
        /// so callers must send the full record and not only the changed fields. Returns
        /// String.Empty, "Data not found", or an exception message.
        /// </summary>
        public String UserUpdate(String idUser, String username, String password, String email, String fullname, String idIdentityType, String otherIdentityType, String identityNumber, String idInstitution, String otherInstitution, String description, Int32 userStatus)
        {
            using (SessionScope scope = new SessionScope())
            {
                ISession session = scope.Session;
                using (ITransaction trans = session.BeginTransaction())
                {
                    try
                    {
                        TmUser tmUser = DetachedCriteria.For<TmUser>()
                            .Add(Restrictions.Eq("Id", idUser))
                            .GetExecutableCriteria(session)
                            .UniqueResult<TmUser>();
                        // A missing user is reported with "Data not found" after an explicit
                        // rollback, so nothing else is changed.
                        if (tmUser != null)
                        {
                            tmUser.Username = username;
                            tmUser.Password = password;
                            tmUser.Email = email;
                            tmUser.Fullname = fullname;
                            tmUser.OtherIdentityType = otherIdentityType;
                            tmUser.IdentityNumber = identityNumber;
                            tmUser.OtherInstitution = otherInstitution;
                            tmUser.Description = description;
                            // Setting this to 1 is what lets UserLogin find the user; any other
                            // value blocks login.
                            tmUser.UserStatus = userStatus;
                            TrIdentityType trIdentityType = scope.Session.CreateCriteria(typeof(TrIdentityType))
                                .Add(Restrictions.Eq("Id", idIdentityType))
                                .UniqueResult<TrIdentityType>();
                            // When the identity type id matches nothing, the user keeps the
                            // identity type it had before. The institution works the same way, so
                            // neither reference can be cleared through this method.
                            if (trIdentityType != null)
                            {
                                tmUser.IdentityType = trIdentityType;
                            }
                            TmInstitution tmInstitution = scope.Session.CreateCriteria(typeof(TmInstitution))
                                .Add(Restrictions.Eq("Id", idInstitution))
                                .UniqueResult<TmInstitution>();
                            if (tmInstitution != null)
                            {
                                tmUser.Institution = tmInstitution;
                            }
                            // tmUser was loaded in this session, so its changes would already be
                            // flushed at Commit. SaveOrUpdate only makes sure the entity is
                            // attached.
                            session.SaveOrUpdate(tmUser);
                            trans.Commit();

                            return String.Empty; //successful
                        }
                        else
                        {
                            trans.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the user by Id and deletes it in one transaction. Returns String.Empty, "Data not
        /// found", or the message of any exception, such as a database refusal raised at Commit.
        /// </summary>
        public String UserDelete(String idUser)
        {
            using (SessionScope scope = new SessionScope())
            {
                ISession session = scope.Session;
                using (ITransaction trans = session.BeginTransaction())
                {
                    try
                    {
                        TmUser tmUser = DetachedCriteria.For<TmUser>()
                            .Add(Restrictions.Eq("Id", idUser))
                            .GetExecutableCriteria(session)
                            .UniqueResult<TmUser>();
                        if (tmUser != null)
                        {
                            session.Delete(tmUser);
                            trans.Commit();

                            return String.Empty; //successful
                        }
                        else
                        {
                            trans.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }
        }
        #endregion User

        #region InstitutionData
        /// <summary>
        /// Counts the rows that InstitutionDataRetrieve would return for the same arguments, before
        /// paging, so callers can work out the number of pages.
        /// </summary>
        public Int32 InstitutionDataRetrieveRecordCount(String idInstitutionData, String idInstitution, String keyword, String searchField, String searchValue)
        {
            Int32 recordCount = 0;
            // FlushMode.Never keeps this read-only scope from flushing pending changes to the
            // database.
            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.Transactional))
            {
                ICriteria crit = scope.Session.CreateCriteria(typeof(TmInstitutionData));
                // CreateAlias uses an inner join by default, so records without an Institution are
                // left out of the count. The list query uses the same join, so the two still
                // agree.
                crit.CreateAlias("Institution", "b");

                // Free-text search wins: when both searchField and searchValue are non-empty, the
                // id and keyword filters in the else branch are ignored.
                if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                {
                    // searchField is a property path on TmInstitutionData and may use the alias,
                    // for example "b.Name". With searchValue "geo" this becomes a case-insensitive
                    // LIKE '%geo%'.
                    crit.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    // The filters given are combined with AND, and any null or empty filter is
                    // skipped. With all three empty, every joined row is counted.
                    if (idInstitutionData != null && !idInstitutionData.Equals(String.Empty))
                    {
                        crit.Add(Restrictions.Eq("Id", idInstitutionData));
                    }
                    if (idInstitution != null && !idInstitution.Equals(String.Empty))
                    {
                        crit.Add(Restrictions.Eq("Institution.Id", idInstitution));
                    }
                    if (keyword != null && !keyword.Equals(String.Empty))
                    {
                        crit.Add(Restrictions.Eq("Keyword", keyword));
                    }
                }
                // The row-count projection replaces the entity select, so UniqueResult returns a
                // single Int32.
                recordCount = crit
                    .SetProjection(Projections.RowCount())
                    .UniqueResult<Int32>();
            }
            return recordCount;
        }

        /// <summary>
        /// Returns flat InstitutionDataModel rows that join each record with its institution's
        /// contact fields. Filters and search work as in InstitutionDataRetrieveRecordCount, and
        /// one page of results is returned when paging is given.
        /// </summary>
        public IList<InstitutionDataModel> InstitutionDataRetrieve(String idInstitutionData, String idInstitution, String keyword, String searchField, String searchValue, Int32 currentPage, Int32 recordPerPage)
        {
            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.Transactional))
            {
                // Each alias must match a settable property name on InstitutionDataModel, because
                // AliasToBean fills the model by alias. An alias with no matching property makes
                // the transformer throw.
                ProjectionList projection = Projections.ProjectionList()
                   .Add(Projections.Property("Id"), "IdInstitutionData")
                   .Add(Projections.Property("b.Id"), "IdInstitution")
                   .Add(Projections.Property("b.Name"), "InstitutionName")
                   .Add(Projections.Property("Keyword"), "Keyword")
                   .Add(Projections.Property("Metadata"), "Metadata")
                   .Add(Projections.Property("Description"), "Description")
                   .Add(Projections.Property("b.Address1"), "InstitutionAddress1")
                   .Add(Projections.Property("b.Address2"), "InstitutionAddress2")
                   .Add(Projections.Property("b.City"), "InstitutionCity")
                   .Add(Projections.Property("b.PostalCode"), "InstitutionPostalCode")
                   .Add(Projections.Property("b.TelpHp"), "InstitutionTelpHp")
                   .Add(Projections.Property("b.Fax"), "InstitutionFax")
                   .Add(Projections.Property("b.Website"), "InstitutionWebsite")
                   .Add(Projections.Property("b.Email"), "InstitutionEmail")
                   .Add(Projections.Property("b.Description"), "InstitutionDescription")
                   .Add(Projections.Property("b.ContactPerson"), "InstitutionContactPerson")
                   .Add(Projections.Property("b.ContactPersonRole"), "InstitutionContactPersonRole")
                   .Add(Projections.Property("b.ContactPersonTelp"), "InstitutionContactPersonTelp");

                ICriteria crit = scope.Session.CreateCriteria(typeof(TmInstitutionData));
                crit.CreateAlias("Institution", "b");
                // A fixed order by Id keeps the page boundaries stable between calls. Without it,
                // the database could return rows in any order, and pages could overlap or skip
                // rows.
                crit.AddOrder(Order.Asc("Id"));
                if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                {
                    crit.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (idInstitutionData != null && !idInstitutionData.Equals(String.Empty))
                    {
                        crit.Add(Restrictions.Eq("Id", idInstitutionData));
                    }
                    if (idInstitution != null && !idInstitution.Equals(String.Empty))
                    {
                        crit.Add(Restrictions.Eq("Institution.Id", idInstitution));
                    }
                    if (keyword != null && !keyword.Equals(String.Empty))
                    {
                        crit.Add(Restrictions.Eq("Keyword", keyword));
                    }
                }

                // currentPage counts from 1. For example, page 3 with 10 per page skips (3-1)*10 =
                // 20 rows and returns rows 21–30. If either value is zero or negative, every
                // matching row is returned.
                if (currentPage > 0 && recordPerPage > 0)
                {
                    crit.SetFirstResult((currentPage - 1) * recordPerPage)
                        .SetMaxResults(recordPerPage);
                }

                // The transformer builds one model per projected row, so no TmInstitutionData
                // entities are loaded into the session.
                IList<InstitutionDataModel> institutionDataList = crit
                    .SetProjection(projection)
                    .SetResultTransformer(Transformers.AliasToBean<InstitutionDataModel>())
                    .List<InstitutionDataModel>();
                return institutionDataList;
            }
        }

        /// <summary>
        /// Always inserts a new record with a fresh Guid id, without checking for an existing
        /// record with the same keyword or institution. Returns String.Empty or an exception
        /// message.
        /// </summary>
        public String InstitutionDataCreate(String idInstitution, String keyword, String wms, String wfs, String wcs, String iso19119, String fgdc, String description)
        {
            using (SessionScope scope = new SessionScope())
            {
                ISession session = scope.Session;

                using (ITransaction trans = session.BeginTransaction())
                {
                    try
                    {
                        TmInstitutionData tmInstitutionData = new TmInstitutionData();
                        tmInstitutionData.Id = Guid.NewGuid().ToString();
                        tmInstitutionData.Keyword = keyword;
                        // Metadata is filled from the wms argument.
                        tmInstitutionData.Metadata = wms;
                        tmInstitutionData.Description = description;
                        TmInstitution tmInstitution = scope.Session.CreateCriteria(typeof(TmInstitution))
                                .Add(Restrictions.Eq("Id", idInstitution))
                                .UniqueResult<TmInstitution>();
                        // If the institution id matches nothing, the record is saved with no
                        // Institution. The Retrieve and count queries use an inner join on
                        // Institution, so such a record does not show up in them.
                        if (tmInstitution != null)
                        {
                            tmInstitutionData.Institution = tmInstitution;
                        }
                        // Save then Commit writes the row. Any failure goes to the catch block,
                        // which rolls back and returns the exception text.
                        session.Save(tmInstitutionData);
                        trans.Commit();

                        return String.Empty; //successful
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the record by idInstitutionData and overwrites Keyword, Metadata (from wms) and
        /// Description. Returns String.Empty, "Data not found", or an exception message.
        /// </summary>
        public String InstitutionDataUpdate(String idInstitutionData, String idInstitution, String keyword, String wms, String wfs, String wcs, String iso19119, String fgdc, String description)
        {
            using (SessionScope scope = new SessionScope())
            {
                ISession session = scope.Session;

                using (ITransaction trans = session.BeginTransaction())
                {
                    try
                    {
                        // UniqueResult returns null when no row has this id, which leads to the
                        // "Data not found" branch below.
                        TmInstitutionData tmInstitutionData = DetachedCriteria.For<TmInstitutionData>()
                            .Add(Restrictions.Eq("Id", idInstitutionData))
                            .GetExecutableCriteria(session)
                            .UniqueResult<TmInstitutionData>();
                        // Everything from the lookup to the commit runs in one transaction, so a
                        // failure rolls back every change.
                        if (tmInstitutionData != null)
                        {
                            tmInstitutionData.Keyword = keyword;
                            tmInstitutionData.Metadata = wms;
                            tmInstitutionData.Description = description;
                            TmInstitution tmInstitution = scope.Session.CreateCriteria(typeof(TmInstitution))
                                    .Add(Restrictions.Eq("Id", idInstitution))
                                    .UniqueResult<TmInstitution>();
                            // An institution id that matches nothing keeps the record's current
                            // Institution instead of clearing it.
                            if (tmInstitution != null)
                            {
                                tmInstitutionData.Institution = tmInstitution;
                            }
                            // The entity is already loaded in this session, so the changed fields
                            // would be flushed at Commit either way.
                            session.SaveOrUpdate(tmInstitutionData);
                            trans.Commit();

                            return String.Empty; //successful
                        }
                        else
                        {
                            trans.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes one record by id. Returns String.Empty, "Data not found", or the exception
        /// message when the delete fails, for example when the database refuses it because of
        /// dependent rows.
        /// </summary>
        public String InstitutionDataDelete(String idInstitutionData)
        {
            using (SessionScope scope = new SessionScope())
            {
                ISession session = scope.Session;
                using (ITransaction trans = session.BeginTransaction())
                {
                    try
                    {
                        TmInstitutionData tmInstitutionData = DetachedCriteria.For<TmInstitutionData>()
                            .Add(Restrictions.Eq("Id", idInstitutionData))
                            .GetExecutableCriteria(session)
                            .UniqueResult<TmInstitutionData>();
                        if (tmInstitutionData != null)
                        {
                            // The DELETE is sent when Commit flushes the session, so any database
                            // refusal shows up there and is caught below.
                            session.Delete(tmInstitutionData);
                            trans.Commit();

                            return String.Empty; //successful
                        }
                        else
                        {
                            trans.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        return ex.Message;
                    }
                }
            }
        }
        #endregion InstitutionData

        #region InstitutionDataService
        /// <summary>
        /// Counts the services that InstitutionDataServiceRetrieve would return for the same
        /// arguments, before paging.
        /// </summary>
        public Int32 InstitutionDataServiceRetrieveRecordCount(String idInstitutionDataService, String idInstitutionData, String searchField, String searchValue)
        {
            Int32 recordCount = 0;
            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.Transactional))
            {
                ICriteria crit = scope.Session.CreateCriteria(typeof(TmInstitutionDataService));
                // The inner join through alias b drops any service that has no InstitutionData
                // from both the count and the list.
                crit.CreateAlias("InstitutionData", "b");

                if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                {
                    crit.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (idInstitutionDataService != null && !idInstitutionDataService.Equals(String.Empty))
                    {
                        crit.Add(Restrictions.Eq("Id", idInstitutionDataService));
                    }
                    if (idInstitutionData != null && !idInstitutionData.Equals(String.Empty))
                    {
                        // The parent filter goes through the alias b. It only applies when
                        // searchField and searchValue are not both set.
                        crit.Add(Restrictions.Eq("b.Id", idInstitutionData));
                    }
                }
                recordCount = crit
                    .SetProjection(Projections.RowCount())
                    .UniqueResult<Int32>();
            }
            return recordCount;
        }

        /// <summary>
        /// Returns one page of InstitutionDataServiceModel rows for the services that match. The
        /// search, filters, ordering and paging rules are the same as in InstitutionDataRetrieve.
        /// </summary>
        public IList<InstitutionDataServiceModel> InstitutionDataServiceRetrieve(String idInstitutionDataService, String idInstitutionData, String searchField, String searchValue, Int32 currentPage, Int32 recordPerPage)
        {
            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.Transactional))
            {
                // Each alias must match a property name on InstitutionDataServiceModel for
                // AliasToBean to set it. Only the parent record's id is taken from the join.
                ProjectionList projection = Projections.ProjectionList()
                   .Add(Projections.Property("Id"), "IdInstitutionDataService")
                   .Add(Projections.Property("b.Id"), "IdInstitutionData")
                   .Add(Projections.Property("ServiceType"), "ServiceType")
                   .Add(Projections.Property("ServiceName"), "ServiceName")
                   .Add(Projections.Property("Url"), "Url")
                   .Add(Projections.Property("Description"), "Description")
                   .Add(Projections.Property("XmlFGDC"), "XmlFGDC")
                   .Add(Projections.Property("Xml19119"), "Xml19119");

                ICriteria crit = scope.Session.CreateCriteria(typeof(TmInstitutionDataService));
                crit.CreateAlias("InstitutionData", "b");
                // Sorting by Id keeps the page boundaries the same from one call to the next.
                crit.AddOrder(Order.Asc("Id"));
                if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                {
                    crit.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (idInstitutionDataService != null && !idInstitutionDataService.Equals(String.Empty))
                    {
                        crit.Add(Restrictions.Eq("Id", idInstitutionDataService));
                    }
                    if (idInstitutionData != null && !idInstitutionData.Equals(String.Empty))
                    {
                        crit.Add(Restrictions.Eq("b.Id", idInstitutionData));
                    }
                }

                // Same 1-based paging as above: page 2 with 25 per page starts after 25 rows. Zero
                // or negative values return all rows.
                if (currentPage > 0 && recordPerPage > 0)
                {
                    crit.SetFirstResult((currentPage - 1) * recordPerPage)
                        .SetMaxResults(recordPerPage);
                }

                IList<InstitutionDataServiceModel> institutionDataServiceList = crit
                    .SetProjection(projection)
                    .SetResultTransformer(Transformers.AliasToBean<InstitutionDataServiceModel>())
                    .List<InstitutionDataServiceModel>();
                return institutionDataServiceList;
            }
        }
        #endregion InstitutionDataService

        /// <summary>
        /// Returns the user's details when the username and password match a user whose UserStatus
        /// is 1. Otherwise it returns a new UserModel with no fields set here, never null, so
        /// callers must check a field such as IdUser instead of testing for null.
        /// </summary>
        public UserModel UserLogin(String username, String password)
        {
            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.Transactional))
            {
                // The comparison is an exact equality on Username and Password together.
                // UniqueResult throws if more than one active user matches, and this method does
                // not catch that.
                TmUser tmUser = scope.Session.CreateCriteria(typeof(TmUser))
                                .Add(Restrictions.Eq("Username", username))
                                .Add(Restrictions.Eq("Password", password))
                                .Add(Restrictions.Eq("UserStatus", 1))
                                .UniqueResult<TmUser>();
                UserModel userModel = new UserModel();
                if (tmUser != null)
                {
                    userModel.IdUser = tmUser.Id;
                    userModel.Username = tmUser.Username;
                    userModel.Password = tmUser.Password;
                    userModel.Email = tmUser.Email;
                    userModel.Fullname = tmUser.Fullname;
                    // The optional references are turned into empty strings when missing, so
                    // callers can read the id and description without a null check on them.
                    userModel.IdIdentityType = tmUser.IdentityType != null ? tmUser.IdentityType.Id : string.Empty;
                    userModel.IdentityTypeDescription = tmUser.IdentityType != null ? tmUser.IdentityType.Description : string.Empty;
                    userModel.OtherIdentityType = tmUser.OtherIdentityType;
                    userModel.IdentityNumber = tmUser.IdentityNumber;
                    userModel.IdInstitution = tmUser.Institution != null ? tmUser.Institution.Id : string.Empty;
                    userModel.InstitutionName = tmUser.Institution != null ? tmUser.Institution.Name : string.Empty;
                    // OtherInstitution and Description are also changed from null to empty string.
                    // Email, Fullname, OtherIdentityType and IdentityNumber are copied as stored
                    // and may still be null.
                    userModel.OtherInstitution = tmUser.OtherInstitution != null ? tmUser.OtherInstitution : string.Empty;
                    userModel.Description = tmUser.Description != null ? tmUser.Description : string.Empty;
                }
                return userModel;
            }
        }
    }
}
