/*
 * Provides maintenance operations for institution types, identity types, institutions and users
 * through NHibernate criteria queries. Every write opens its own SessionScope and transaction,
 * finds the row by key or by a uniqueness field, changes it, and commits. It reports the outcome
 * as a string: empty on success, a fixed message when the row is missing or already present, or
 * the exception message after a rollback. Reads come in pairs per entity: a row-count method and a
 * paged list method that build the same filter. A caller can size its pager from the first and
 * fill pages from the second.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using Infrastructure.Data.NHibernate;
using JALVIREN.KUGI2015.Model.Mapping;
using JALVIREN.KUGI2015.Domain;
using JALVIREN.KUGI2015.Domain.Mapping;

namespace JALVIREN.KUGI2015.Service
{
    public partial class ReferenceService : IReferenceService
    {
        /// <summary>
        /// Changes the description of one institution type found by its Id. UniqueResult throws if
        /// the Id matches more than one row, and the catch turns that into a rollback and the
        /// exception text. No match gives "Data not found". An empty return is the only success
        /// value, so callers must test for it.
        /// </summary>
        public string InstitutionTypeUpdate(string idInstitutionType, string description)
        {
            using (var scope = new SessionScope())
            {
                ISession sess = scope.Session;
                using (ITransaction transaction = sess.BeginTransaction())
                {
                    try
                    {
                        TrInstitutionType institutionType = DetachedCriteria
                            .For<TrInstitutionType>()
                            .Add(Restrictions.Eq("Id", idInstitutionType))
                            .GetExecutableCriteria(sess)
                            .UniqueResult<TrInstitutionType>();


                        if (institutionType != null)
                        {
                            institutionType.Description = description;
                            // The entity was loaded in this session, so it is already tracked. The
                            // change reaches the database when Commit flushes, and an error raised
                            // there, such as a constraint violation, lands in the catch.
                            sess.SaveOrUpdate(institutionType);
                            transaction.Commit();
                            return string.Empty;
                        }
                        else
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the lookup, the update or the commit undoes the
                        // transaction and hands the message back instead of throwing. Callers see
                        // errors only through the return value.
                        transaction.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Removes one institution type by Id, with the same lookup and return convention as the
        /// update. Rows that still reference the type are not touched here. If the database refuses
        /// the delete, the error surfaces at Commit and comes back as the exception message.
        /// </summary>
        public string InstitutionTypeDelete(string idInstitutionType)
        {
            using (var scope = new SessionScope())
            {
                ISession sess = scope.Session;
                using (ITransaction transaction = sess.BeginTransaction())
                {
                    try
                    {
                        TrInstitutionType institutionType = DetachedCriteria
                            .For<TrInstitutionType>()
                            .Add(Restrictions.Eq("Id", idInstitutionType))
                            .GetExecutableCriteria(sess)
                            .UniqueResult<TrInstitutionType>();


                        if (institutionType != null)
                        {
                            sess.Delete(institutionType);
                            transaction.Commit();
                            return string.Empty;
                        }
                        else
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Counts identity types under the same filter that IdentityTypeRetrieve applies, so a
        /// pager can work out its page total. For example, 23 matches at 10 per page gives 3 pages.
        /// </summary>
        public int IdentityTypeRetrieveRecordCount(string idIdentityType, string searchField, string searchValue)
        {
            int recordCount = 0;

            // Nothing is written here, so a read-only scope with flushing turned off is used. The
            // scope is disposed when the using block ends.
            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.ReadOnly))
            {
                ICriteria criteria = scope.Session.CreateCriteria<TrIdentityType>();

                    // A search needs both a field name and a value. When it applies, the Id
                    // argument is ignored entirely; when neither a search nor an Id is given, no
                    // restriction is added and every row is counted.
                    if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                    {
                        // searchField is used directly as an entity property name, and the value
                        // is wrapped in % on both sides. This gives a case-insensitive substring
                        // match: "pass" matches a description "Passport". A name that is not a
                        // mapped property makes NHibernate throw, and this method has no catch.
                        criteria.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                    }
                    else
                    {
                        if (idIdentityType != null && !idIdentityType.Equals(string.Empty))
                        {
                            criteria.Add(Restrictions.Eq("Id", idIdentityType));
                        }
                    }

                    // RowCount replaces the entity selection, so the query returns a single
                    // integer rather than rows.
                    recordCount = criteria.SetProjection(Projections.RowCount()).UniqueResult<int>();
            }
            
            return recordCount;
            
        }

        /// <summary>
        /// Returns one page of identity types as IdentityTypeModel objects built from only the Id
        /// and Description columns. The filter mirrors the count method. Paging applies only when
        /// both currentPage and recordPerPage are positive; otherwise every matching row comes
        /// back.
        /// </summary>
        public IList<IdentityTypeModel> IdentityTypeRetrieve(string idIdentityType, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            
            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.ReadOnly))
            {
                // AliasToBean sets properties by alias, so each alias must equal a writable
                // property name on IdentityTypeModel; for example, Id lands in IdIdentityType.
                ProjectionList proList = Projections.ProjectionList()
                            .Add(Projections.Property("Id"), "IdIdentityType")
                            .Add(Projections.Property("Description"), "Description")
                            ;

                ICriteria criteria = scope.Session.CreateCriteria<TrIdentityType>();

                    // Ordering by Id gives paging a fixed sequence, so consecutive pages neither
                    // overlap nor skip rows while the data is unchanged. Ids created here are GUID
                    // strings, so the order follows their text, not creation time.
                    criteria.AddOrder(Order.Asc("Id"));

                    if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                    {
                        criteria.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                    }
                    else
                    {
                        if (idIdentityType != null && !idIdentityType.Equals(string.Empty))
                        {
                            criteria.Add(Restrictions.Eq("Id", idIdentityType));
                        }
                    }

                    if (currentPage > 0 && recordPerPage > 0)
                    {
                        // currentPage is 1-based. Page 3 at 10 per page skips (3 - 1) * 10 = 20
                        // rows and takes the next 10, rows 21 to 30; page 1 skips none.
                        criteria.SetFirstResult((currentPage - 1) * recordPerPage).SetMaxResults(recordPerPage);
                    }

                    IList<IdentityTypeModel> identityTypeList = criteria
                           .SetProjection(proList)
                           .SetResultTransformer(Transformers.AliasToBean<IdentityTypeModel>())
                           .List<IdentityTypeModel>();

                    return identityTypeList;
            }

        }

        /// <summary>
        /// Adds an identity type unless one with the same description exists. Duplicates are judged
        /// by Description alone, using an Eq restriction, so matching follows the database's own
        /// string comparison.
        /// </summary>
        public string IdentityTypeCreate(string description)
        {
            using (var scope = new SessionScope())
            {
                ISession sess = scope.Session;
                using (ITransaction transaction = sess.BeginTransaction())
                {
                    try
                    {
                        // If two rows already share this description, UniqueResult throws, and the
                        // catch returns that exception message instead of "Data already exists".
                        TrIdentityType identityType = DetachedCriteria
                            .For<TrIdentityType>()
                            .Add(Restrictions.Eq("Description", description))
                            .GetExecutableCriteria(sess)
                            .UniqueResult<TrIdentityType>();

                        if (identityType == null)
                        {
                            identityType = new TrIdentityType();

                            // The key is made here rather than by the database: a new GUID in its
                            // default text form, 36 characters with hyphens, so no lookup is
                            // needed to keep it unique.
                            identityType.Id = Guid.NewGuid().ToString();
                            identityType.Description = description;

                            sess.Save(identityType);
                            transaction.Commit();

                            return string.Empty;

                        }
                        else
                        {
                            // This branch neither commits nor rolls back. The using block disposes
                            // the transaction uncommitted, and nothing has been written by then.
                            return "Data already exists";
                        }
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        return ex.Message;
                    }
                }
            }
        }



        /// <summary>
        /// Follows the same flow as InstitutionTypeUpdate, applied to identity types. No
        /// duplicate-description check is made here, unlike IdentityTypeCreate, so the new text is
        /// stored as given.
        /// </summary>
        public string IdentityTypeUpdate(string idIdentityType, string description)
        {
            using (var scope = new SessionScope())
            {
                ISession sess = scope.Session;
                using (ITransaction transaction = sess.BeginTransaction())
                {
                    try
                    {
                        TrIdentityType identityType = DetachedCriteria
                            .For<TrIdentityType>()
                            .Add(Restrictions.Eq("Id", idIdentityType))
                            .GetExecutableCriteria(sess)
                            .UniqueResult<TrIdentityType>();


                        if (identityType != null)
                        {
                            identityType.Description = description;
                            // The loaded entity is already tracked by this session, so Commit
                            // flushes the new description. A failure during that flush is caught
                            // below.
                            sess.SaveOrUpdate(identityType);
                            transaction.Commit();
                            return string.Empty;
                        }
                        else
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes an identity type by Id. Users that link to it through their IdentityType
        /// property are not changed here. Whether the delete succeeds then depends on the mapping
        /// and the database constraints, and a refusal is returned as the exception message.
        /// </summary>
        public string IdentityTypeDelete(string idIdentityType)
        {
            using (var scope = new SessionScope())
            {
                ISession sess = scope.Session;
                using (ITransaction transaction = sess.BeginTransaction())
                {
                    try
                    {
                        TrIdentityType identityType = DetachedCriteria
                            .For<TrIdentityType>()
                            .Add(Restrictions.Eq("Id", idIdentityType))
                            .GetExecutableCriteria(sess)
                            .UniqueResult<TrIdentityType>();


                        if (identityType != null)
                        {
                            sess.Delete(identityType);
                            transaction.Commit();
                            return string.Empty;
                        }
                        else
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Counts institutions with the filter used by InstitutionRetrieve. This criteria is rooted
        /// on TmInstitution with no alias or join, so searchField is resolved against the
        /// institution's own properties.
        /// </summary>
        public int InstitutionRetrieveRecordCount(string idInstitution, string searchField, string searchValue)
        {
            int recordCount = 0;

            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.ReadOnly))
            {
                ICriteria criteria = scope.Session.CreateCriteria<TmInstitution>();

                if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                {
                    criteria.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (idInstitution != null && !idInstitution.Equals(string.Empty))
                    {
                        criteria.Add(Restrictions.Eq("Id", idInstitution));
                    }
                }

                recordCount = criteria.SetProjection(Projections.RowCount()).UniqueResult<int>();
            }

            return recordCount;

        }

        /// <summary>
        /// Returns a page of institutions flattened into InstitutionModel, including the id and
        /// description of each institution's type.
        /// </summary>
        public IList<InstitutionModel> InstitutionRetrieve(string idInstitution, string searchField, string searchValue, int currentPage, int recordPerPage)
        {

            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.ReadOnly))
            {
                ProjectionList proList = Projections.ProjectionList()
                            .Add(Projections.Property("Id"), "IdInstitution")
                            .Add(Projections.Property("b.Id"), "IdInstitutionType")
                            .Add(Projections.Property("b.Description"), "InstitutionTypeDescription")
                            .Add(Projections.Property("Name"), "Name")
                            .Add(Projections.Property("Address1"), "Address1")
                            .Add(Projections.Property("Address2"), "Address2")
                            .Add(Projections.Property("City"), "City")
                            .Add(Projections.Property("PostalCode"), "PostalCode")
                            .Add(Projections.Property("TelpHp"), "TelpHp")
                            .Add(Projections.Property("Fax"), "Fax")
                            .Add(Projections.Property("Website"), "Website")
                            .Add(Projections.Property("Email"), "Email")
                            .Add(Projections.Property("Description"), "Description")
                            .Add(Projections.Property("ContactPerson"), "ContactPerson")
                            .Add(Projections.Property("ContactPersonRole"), "ContactPersonRole")
                            .Add(Projections.Property("ContactPersonTelp"), "ContactPersonTelp")
                            ;

                // The root is aliased "a" and its type is joined as "b" with a left outer join.
                // Institutions with no type still appear, with null IdInstitutionType and
                // InstitutionTypeDescription; an inner join would drop them.
                ICriteria criteria = 
                    scope.Session
                        .CreateCriteria<TmInstitution>("a")
                        .CreateAlias("a.InstitutionType", "b", NHibernate.SqlCommand.JoinType.LeftOuterJoin);

                    // Unqualified property names, here and in the filters, resolve against the
                    // root entity, so "Id" is the institution's Id, not the type's.
                    criteria.AddOrder(Order.Asc("Id"));

                    if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                    {
                        criteria.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                    }
                    else
                    {
                        if (idInstitution != null && !idInstitution.Equals(string.Empty))
                        {
                            criteria.Add(Restrictions.Eq("Id", idInstitution));
                        }
                    }

                    if (currentPage > 0 && recordPerPage > 0)
                    {
                        // Uses the same 1-based paging as IdentityTypeRetrieve; a page of 0 or a
                        // page size of 0 returns every match.
                        criteria.SetFirstResult((currentPage - 1) * recordPerPage).SetMaxResults(recordPerPage);
                    }

                    IList<InstitutionModel> institutionList = criteria
                           .SetProjection(proList)
                           .SetResultTransformer(Transformers.AliasToBean<InstitutionModel>())
                           .List<InstitutionModel>();

                    return institutionList;
            }

        }

        /// <summary>
        /// Creates an institution unless one with the same Name exists. All fields are copied as
        /// given, including nulls, and a type is linked only if idInstitutionType finds a row.
        /// </summary>
        public string InstitutionCreate(string idInstitutionType, string name, string address1, string address2, 
                                        string city, string postalCode, string telpHp, string fax, string website, 
                                        string email, string description, string contactPerson, 
                                        string contactPersonRole, string contactPersonTelp)
        {
            using (var scope = new SessionScope())
            {
                ISession sess = scope.Session;
                using (ITransaction transaction = sess.BeginTransaction())
                {
                    try
                    {
                        // Duplicates are judged by Name alone. Two existing rows with this name
                        // make UniqueResult throw, and the catch returns that message.
                        TmInstitution institution = DetachedCriteria
                            .For<TmInstitution>()
                            .Add(Restrictions.Eq("Name", name))
                            .GetExecutableCriteria(sess)
                            .UniqueResult<TmInstitution>();

                        if (institution == null)
                        {
                            institution = new TmInstitution();

                            institution.Id = Guid.NewGuid().ToString();
                            institution.Name = name;
                            institution.Address1 = address1;
                            institution.Address2 = address2;
                            institution.City = city;
                            institution.PostalCode = postalCode;
                            institution.TelpHp = telpHp;
                            institution.Fax = fax;
                            institution.Website = website;
                            institution.Email = email;
                            institution.Description = description;
                            institution.ContactPerson = contactPerson;
                            institution.ContactPersonRole = contactPersonRole;
                            institution.ContactPersonTelp = contactPersonTelp;

                            // An idInstitutionType that matches no row leaves InstitutionType
                            // unset, and the institution is still saved without a type instead of
                            // failing.
                            TrInstitutionType institutionType = scope.Session.CreateCriteria<TrInstitutionType>()
                                                .Add(Restrictions.Eq("Id", idInstitutionType))
                                                .UniqueResult<TrInstitutionType>();

                            if (institutionType != null)
                            {
                                institution.InstitutionType = institutionType;
                            }
                            
                            sess.Save(institution);
                            transaction.Commit();

                            return string.Empty;

                        }
                        else
                        {
                            // Returns without committing, as in IdentityTypeCreate. The existing
                            // row with this name is left exactly as it was.
                            return "Data already exists";
                        }
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites every scalar field of the institution found by Id with the arguments, so a
        /// caller must pass the full record. A null or empty argument replaces the stored value.
        /// Name is not checked for duplicates here.
        /// </summary>
        public string InstitutionUpdate(string idInstitution, string idInstitutionType, string name, string address1, string address2, 
                                        string city, string postalCode, string telpHp, string fax, string website,
                                        string email, string description, string contactPerson,
                                        string contactPersonRole, string contactPersonTelp)
        {
            using (var scope = new SessionScope())
            {
                ISession sess = scope.Session;
                using (ITransaction transaction = sess.BeginTransaction())
                {
                    try
                    {
                        TmInstitution institution = scope.Session.CreateCriteria<TmInstitution>()
                                        .Add(Restrictions.Eq("Id", idInstitution))
                                        .UniqueResult<TmInstitution>();

                        if (institution != null)
                        {
                            institution.Name = name;
                            institution.Address1 = address1;
                            institution.Address2 = address2;
                            institution.City = city;
                            institution.PostalCode = postalCode;
                            institution.TelpHp = telpHp;
                            institution.Fax = fax;
                            institution.Website = website;
                            institution.Email = email;
                            institution.Description = description;
                            institution.ContactPerson = contactPerson;
                            institution.ContactPersonRole = contactPersonRole;
                            institution.ContactPersonTelp = contactPersonTelp;
                            
                            // If idInstitutionType matches no row, the current type is left in
                            // place. An update can change an institution's type but never clear
                            // it.
                            TrInstitutionType institutionType = scope.Session.CreateCriteria<TrInstitutionType>()
                                                .Add(Restrictions.Eq("Id", idInstitutionType))
                                                .UniqueResult<TrInstitutionType>();

                            if (institutionType != null)
                            {
                                institution.InstitutionType = institutionType;
                            }
                            
                            // The institution was loaded in this session, so Commit flushes all
                            // the assignments above in one update. Any error there rolls back
                            // every field together.
                            sess.SaveOrUpdate(institution);
                            transaction.Commit();
                            return string.Empty;
                        }
                        else
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes an institution by Id. Users link to institutions, as the join in UserRetrieve
        /// shows, so whether a referenced institution can be removed depends on the mapping and the
        /// database. A refusal comes back as the message.
        /// </summary>
        public string InstitutionDelete(string idInstitution)
        {
            using (var scope = new SessionScope())
            {
                ISession sess = scope.Session;
                using (ITransaction transaction = sess.BeginTransaction())
                {
                    try
                    {
                        TmInstitution institution = scope.Session.CreateCriteria<TmInstitution>()
                                                .Add(Restrictions.Eq("Id", idInstitution))
                                                .UniqueResult<TmInstitution>();


                        if (institution != null)
                        {
                            sess.Delete(institution);
                            transaction.Commit();
                            return string.Empty;
                        }
                        else
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Counts users with the same filter as UserRetrieve, including its rule that rejects
        /// password fields as search fields.
        /// </summary>
        public int UserRetrieveRecordCount(string idUser, string searchField, string searchValue)
        {
            int recordCount = 0;

            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.ReadOnly))
            {
                ICriteria criteria = scope.Session.CreateCriteria<TmUser>();

                // A stored password is never a search field.
                if (searchField != null && searchField != string.Empty && !searchField.EndsWith("Password") && searchValue != null && searchValue != string.Empty)
                {
                    criteria.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    // A password search field falls through to this branch. For example,
                    // searchField "Password" with any value and an empty idUser counts every user.
                    // EndsWith is case-sensitive, so only names ending in exactly "Password" are
                    // rejected.
                    if (idUser != null && !idUser.Equals(string.Empty))
                    {
                        criteria.Add(Restrictions.Eq("Id", idUser));
                    }
                }

                recordCount = criteria.SetProjection(Projections.RowCount()).UniqueResult<int>();
            }

            return recordCount;

        }

        /// <summary>
        /// Returns a page of users as UserModel, flattening the linked identity type and
        /// institution into id and text fields.
        /// </summary>
        public IList<UserModel> UserRetrieve(string idUser, string searchField, string searchValue, int currentPage, int recordPerPage)
        {

            using (var scope = new SessionScope(FlushMode.Never, SessionBehaviour.ReadOnly))
            {
                // AliasToBean fills only the aliased properties, so any UserModel property without
                // an alias here keeps its default value.
                ProjectionList proList = Projections.ProjectionList()
                            .Add(Projections.Property("Id"), "IdUser")
                            .Add(Projections.Property("Username"), "Username")
                            .Add(Projections.Property("Email"), "Email")
                            .Add(Projections.Property("Fullname"), "Fullname")
                            .Add(Projections.Property("b.Id"),"IdIdentityType")
                            .Add(Projections.Property("b.Description"), "IdentityTypeDescription")
                            .Add(Projections.Property("OtherIdentityType"), "OtherIdentityType")
                            .Add(Projections.Property("IdentityNumber"), "IdentityNumber")
                            .Add(Projections.Property("c.Id"), "IdInstitution")
                            .Add(Projections.Property("c.Name"), "InstitutionName")
                            .Add(Projections.Property("OtherInstitution"), "OtherInstitution")
                            .Add(Projections.Property("Description"), "Description")
                            .Add(Projections.Property("UserStatus"), "UserStatus")
                            ;

                // Both links are left outer joins. A user with no identity type or no institution
                // still appears, with null in the fields drawn from b or c, instead of being
                // dropped from the page.
                ICriteria criteria =
                    scope.Session
                        .CreateCriteria<TmUser>("a")
                        .CreateAlias("a.IdentityType", "b", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .CreateAlias("a.Institution", "c", NHibernate.SqlCommand.JoinType.LeftOuterJoin);

                criteria.AddOrder(Order.Asc("Id"));
                
                // The password is neither projected nor a search field, so no caller reads it back.
                if (searchField != null && searchField != string.Empty && !searchField.EndsWith("Password") && searchValue != null && searchValue != string.Empty)
                {
                    criteria.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    // With no usable search, an exact Id lookup returns at most one user. Without
                    // an Id, the page is taken from all users in Id order.
                    if (idUser != null && !idUser.Equals(string.Empty))
                    {
                        criteria.Add(Restrictions.Eq("Id", idUser));
                    }
                }

                if (currentPage > 0 && recordPerPage > 0)
                {
                    // Same 1-based paging as the other retrieve methods: page 2 at 25 per page
                    // skips 25 rows and returns rows 26 to 50.
                    criteria.SetFirstResult((currentPage - 1) * recordPerPage).SetMaxResults(recordPerPage);
                }

                IList<UserModel> userList = criteria
                       .SetProjection(proList)
                       .SetResultTransformer(Transformers.AliasToBean<UserModel>())
                       .List<UserModel>();

                return userList;
            }

        }
    }
}
