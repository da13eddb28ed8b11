/*
 * Serves reference-data screens over ISO feature-catalogue tables in two ways: it builds raw SQL
 * text for KUGI keyword searches, and it uses NHibernate criteria to count, page, create, update
 * and delete FcFeatureCatalogue and FcDefinitionSource rows. Every public method opens its own
 * SessionScope. Read methods use FlushMode.Never with transactional session behaviour, and their
 * rows are mapped onto model classes by AliasToBean, so every column alias must equal a model
 * property name. Write methods open an explicit transaction and load the row by Id before doing
 * anything. They report the outcome as a string: empty on success, a fixed message when the row
 * already exists or is missing, or the exception message after a rollback.
 */
namespace JALVIREN.KUGI2015.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using JALVIREN.KUGI2015.Domain;
    using JALVIREN.KUGI2015.Domain.Mapping;
    using JALVIREN.KUGI2015.Model.Extension;
    using JALVIREN.KUGI2015.Model.Mapping;
    using NHibernate;
    using NHibernate.SqlCommand;
    using NHibernate.Transform;
    using Sc = Infrastructure.Data.NHibernate.Sc<JALVIREN.KUGI2015.Domain.JalvirenGen>;

    public partial class ReferenceService : IReferenceService
    {
        #region KUGI Search
        
        /// <summary>
        /// Builds the attribute search: property types are joined through their bindings to feature
        /// attributes, giving eight columns in the shape shared by every KUGI search builder and
        /// declared in KugiSearchRetrieveQueryMapping. Columns these tables lack are emitted as
        /// typed nulls, so AliasToBean still finds all eight aliases. The text ends with a space
        /// and has no order or limit, so KugiSearchRetrieve can append paging directly after it.
        /// </summary>
        private StringBuilder KugiSearchRetrieveAttributeQuery(string searchValue)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select ");
            query.Append("c.code                  as Code, ");
            query.Append("a.membername            as Name, ");
            // A bare null would have no SQL type. Casting it to character varying gives the column
            // the string type that the scalar mapping declares for Description.
            query.Append("cast(null as character varying) as Description, ");
            query.Append("a.definition            as Definition, ");
            query.Append("cast(null as character varying) as Alias, ");
            query.Append("c.valuemeasurementunit  as ValueMeasurementUnit, ");
            query.Append("c.valuetype             as ValueType, ");
            query.Append("cast(null as character varying) as Url ");
            query.Append("from ");
            query.Append("iso.fc_propertytype as a ");
            query.Append("join iso.fc_binding as b ");
            query.Append("on a.id_propertytype = b.id_propertytype ");
            query.Append("join iso.fc_featureattribute as c ");
            query.Append("on b.id_propertytype = c.id_propertytype ");
            // A null or empty search value leaves out the where clause, so every joined row is
            // returned and the text contains no :searchText. KugiSearchRetrieve binds the
            // parameter under the same condition, and the two checks must stay in step.
            if (searchValue != null && searchValue != string.Empty)
            {
                query.Append("where ");
                // The outer parentheses keep the five OR tests together as a single condition. The
                // columns are lower-cased here and the bound value is lower-cased by the caller,
                // so "Jalan" is bound as "%jalan%" and also matches "JALAN RAYA".
                query.Append("(lower(c.code) like :searchText ");
                query.Append("or lower(a.membername) like :searchText ");
                query.Append("or lower(a.definition) like :searchText ");
                query.Append("or lower(c.valuemeasurementunit) like :searchText ");
                query.Append("or lower(c.valuetype) like :searchText) ");
            }

            return query;
        }

        /// <summary>
        /// Builds the listed-value search from one table. It returns code, label (under the alias
        /// Name) and definition; the other five columns are typed nulls, so the rows fit the same
        /// eight-alias shape as the attribute search.
        /// </summary>
        private StringBuilder KugiSearchRetrieveListedValueQuery(string searchValue)
        {
            StringBuilder query = new StringBuilder();
            query.Append("select ");
            query.Append("e.code                  as Code, ");
            query.Append("e.label                 as Name, ");
            query.Append("cast(null as character varying) as Description, ");
            query.Append("e.definition            as Definition, ");
            query.Append("cast(null as character varying) as Alias, ");
            query.Append("cast(null as character varying) as ValueMeasurementUnit, ");
            query.Append("cast(null as character varying) as ValueType, ");
            query.Append("cast(null as character varying) as Url ");
            query.Append("from ");
            query.Append("iso.__datatype__fc_listedvalue as e ");
            if (searchValue != null && searchValue != string.Empty)
            {
                query.Append("where ");
                // Code, label and definition are each tested against the same :searchText. The
                // caller binds it lower-cased and wrapped in %, which turns every test into a
                // case-insensitive substring match.
                query.Append("lower(e.code) like :searchText ");
                query.Append("or lower(e.label) like :searchText ");
                query.Append("or lower(e.definition) like :searchText ");
            }

            return query;
        }

        /// <summary>
        /// Declares all eight column aliases as string scalars. The untyped native query then
        /// returns named values that AliasToBean can assign to SearchResultModel properties of the
        /// same name. Any SQL builder used with this mapping must emit exactly these aliases. The
        /// same query object is returned so calls can be chained.
        /// </summary>
        private ISQLQuery KugiSearchRetrieveQueryMapping(ISQLQuery query)
        {
            query.AddScalar("Code", NHibernate.NHibernateUtil.String);
            query.AddScalar("Name", NHibernate.NHibernateUtil.String);
            query.AddScalar("Description", NHibernate.NHibernateUtil.String);
            query.AddScalar("Definition", NHibernate.NHibernateUtil.String);
            query.AddScalar("Alias", NHibernate.NHibernateUtil.String);
            query.AddScalar("ValueMeasurementUnit", NHibernate.NHibernateUtil.String);
            query.AddScalar("ValueType", NHibernate.NHibernateUtil.String);
            query.AddScalar("Url", NHibernate.NHibernateUtil.String);

            return query;
        }

        /// <summary>
        /// Runs the query built by KugiSearchRetrieveQuery with no paging, loads every row into
        /// memory and returns how many there are. The cost grows with the full result size, not
        /// with one page.
        /// </summary>
        public int KugiSearchRetrieveRecordCount(string searchValue)
        {
            using (var sessionScope = new SessionScope(NHibernate.FlushMode.Never, Infrastructure.Data.NHibernate.SessionBehaviour.Transactional))
            {
                var query = sessionScope.Session.CreateSQLQuery(KugiSearchRetrieveQuery(searchValue).ToString());
                query = KugiSearchRetrieveQueryMapping(query);
                var results = query.SetResultTransformer(Transformers.AliasToBean<SearchResultModel>()).List<SearchResultModel>();

                return results.Count;
            }
        }

        /// <summary>
        /// Picks the SQL builder that matches searchType, optionally appends ordering and paging,
        /// binds the search text where the chosen builder needs it, and maps the rows to
        /// SearchResultModel. If searchType matches none of the listed KugiSearchType values,
        /// queryText stays an empty builder.
        /// </summary>
        public IList<SearchResultModel> KugiSearchRetrieve(int searchType, string searchValue, int currentPage, int recordPerPage)
        {
            using (var sessionScope = new SessionScope(NHibernate.FlushMode.Never, Infrastructure.Data.NHibernate.SessionBehaviour.Transactional))
            {
                var queryText = new StringBuilder();
                if (searchType == (int)KugiSearchType.Atoms)
                {
                    queryText = KugiSearchRetrieveQuery(searchValue);
                }
                else if (searchType == (int)KugiSearchType.Category)
                {
                    queryText = KugiSearchRetrieveCategoryQuery(searchValue);
                }
                else if (searchType == (int)KugiSearchType.SubCategory)
                {
                    queryText = KugiSearchRetrieveSubCategoryQuery(searchValue);
                }
                else if (searchType == (int)KugiSearchType.Feature)
                {
                    queryText = KugiSearchRetrieveFeatureQuery(searchValue);
                }
                else if (searchType == (int)KugiSearchType.Attribute)
                {
                    queryText = KugiSearchRetrieveAttributeQuery(searchValue);
                }
                else if (searchType == (int)KugiSearchType.ListedValue)
                {
                    queryText = KugiSearchRetrieveListedValueQuery(searchValue);
                }

                if (currentPage > 0 && recordPerPage > 0)
                {
                    // Paging is appended as raw SQL after any where clause, so every builder must
                    // return text that ends with a trailing space and has no limit of its own. The
                    // rows are ordered first so that pages neither overlap nor skip rows. For page 3
                    // with 20 rows per page this appends "limit 20 offset 40".
                    queryText.Append("order by Code, Name, Url ");
                    queryText.Append("limit " + recordPerPage + " offset " + ((currentPage - 1) * recordPerPage));
                }

                var query = sessionScope.Session.CreateSQLQuery(queryText.ToString());
                // Only the attribute and listed-value builders are shown here to emit :searchText,
                // and only when the value is non-empty, so the parameter is bound only under those
                // same conditions. For example, "Sungai" is bound as "%sungai%".
                if ((searchType == (int)KugiSearchType.Attribute || searchType == (int)KugiSearchType.ListedValue)
                    && searchValue != null && searchValue != string.Empty)
                {
                    query.SetString("searchText", "%" + searchValue.ToLower() + "%");
                }

                query = KugiSearchRetrieveQueryMapping(query);
                // Because every column is a declared scalar, the results are plain model objects
                // rather than session-tracked entities, so they can be used after the session
                // scope is disposed.
                var results = query.SetResultTransformer(Transformers.AliasToBean<SearchResultModel>()).List<SearchResultModel>();

                return results;
            }
        }
        #endregion

        #region Feature Catalogue
        #region Retrieve
        /// <summary>
        /// Counts rows with the same filter rules as FeatureCatalogueRetrieve, so a pager's total
        /// agrees with the pages it shows. A non-empty searchField and searchValue take precedence
        /// over id. If neither is given, every catalogue is counted.
        /// </summary>
        public int FeatureCatalogueRetrieveRecordCount(string id, string searchField, string searchValue)
        {
            int recordCount = 0;

            using (var sessionScope = new SessionScope(NHibernate.FlushMode.Never, Infrastructure.Data.NHibernate.SessionBehaviour.Transactional))
            {
                var criteria = sessionScope.Session.CreateCriteria<FcFeatureCatalogue>();
                if (searchField != null && searchField != string.Empty
                    && searchValue != null && searchValue != string.Empty)
                {
                    // searchField is used as a property name of FcFeatureCatalogue, not a column
                    // name. The value is wrapped in % on both sides and the test ignores case, so
                    // "abc" on City matches "XABCY".
                    criteria.Add(NHibernate.Criterion.Restrictions.Like(searchField, @"%" + searchValue + "%").IgnoreCase());
                }
                else if (id != null && id != string.Empty)
                {
                    criteria.Add(NHibernate.Criterion.Restrictions.Eq("Id", id));
                }

                // The RowCount projection makes the database do the counting, so no rows are
                // loaded. UniqueResult<int> reads that single number.
                recordCount = criteria
                        .SetProjection(NHibernate.Criterion.Projections.RowCount())
                        .UniqueResult<int>();
            }

            return recordCount;
        }

        /// <summary>
        /// Returns one page of catalogues, sorted by Id ascending so that consecutive pages neither
        /// overlap nor skip rows. The projection alias for each property equals the matching
        /// FeatureCatalogueModel property name, which AliasToBean requires.
        /// </summary>
        public IList<FeatureCatalogueModel> FeatureCatalogueRetrieve(string id, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (var sessionScope = new SessionScope(NHibernate.FlushMode.Never, Infrastructure.Data.NHibernate.SessionBehaviour.Transactional))
            {
                var projectionList = NHibernate.Criterion.Projections.ProjectionList()
                  .Add(NHibernate.Criterion.Projections.Property("Id"), "Id")
                  .Add(NHibernate.Criterion.Projections.Property("Scope"), "Scope")
                  .Add(NHibernate.Criterion.Projections.Property("FieldApplication"), "FieldApplication")
                  .Add(NHibernate.Criterion.Projections.Property("VersionNumber"), "VersionNumber")
                  .Add(NHibernate.Criterion.Projections.Property("VersionDate"), "VersionDate")
                  .Add(NHibernate.Criterion.Projections.Property("IndividualName"), "IndividualName")
                  .Add(NHibernate.Criterion.Projections.Property("OrganisationName"), "OrganisationName")
                  .Add(NHibernate.Criterion.Projections.Property("PhoneVoice"), "PhoneVoice")
                  .Add(NHibernate.Criterion.Projections.Property("PhoneFacsimile"), "PhoneFacsimile")
                  .Add(NHibernate.Criterion.Projections.Property("DeliveryPoint"), "DeliveryPoint")
                  .Add(NHibernate.Criterion.Projections.Property("City"), "City")
                  .Add(NHibernate.Criterion.Projections.Property("AdministrativeArea"), "AdministrativeArea")
                  .Add(NHibernate.Criterion.Projections.Property("PostalCode"), "PostalCode")
                  .Add(NHibernate.Criterion.Projections.Property("Country"), "Country")
                  .Add(NHibernate.Criterion.Projections.Property("ElectronicMailAddress"), "ElectronicMailAddress")
                  .Add(NHibernate.Criterion.Projections.Property("Role"), "Role")
                  .Add(NHibernate.Criterion.Projections.Property("FunctionalLanguage"), "FunctionalLanguage");

                var criteria = sessionScope.Session.CreateCriteria<FcFeatureCatalogue>();
                criteria.AddOrder(NHibernate.Criterion.Order.Asc("Id"));
                if (searchField != null && searchField != string.Empty
                    && searchValue != null && searchValue != string.Empty)
                {
                    criteria.Add(NHibernate.Criterion.Restrictions.Like(searchField, @"%" + searchValue + "%").IgnoreCase());
                }
                else if (id != null && id != string.Empty)
                {
                    criteria.Add(NHibernate.Criterion.Restrictions.Eq("Id", id));
                }

                if (currentPage > 0 && recordPerPage > 0)
                {
                    // Page 2 with 10 rows per page gives first result 10 and at most 10 rows,
                    // which are rows 11 to 20. If either value is zero or negative, paging is
                    // skipped and every matching row is returned.
                    criteria.SetFirstResult((currentPage - 1) * recordPerPage).SetMaxResults(recordPerPage);
                }

                var results = criteria
                        .SetProjection(projectionList)
                        .SetResultTransformer(Transformers.AliasToBean<FeatureCatalogueModel>())
                        .List<FeatureCatalogueModel>();

                return results;
            }
        }
        #endregion

        #region Insert/Update/Delete

        /// <summary>
        /// Inserts a catalogue only when no row with this Id exists. The lookup and the insert run
        /// in the same transaction. When the Id is already taken, it returns "Data already exists"
        /// without committing, so nothing is written.
        /// </summary>
        public string FeatureCatalogueCreate(string id, string scope, string fieldApplication, string versionNumber, DateTime? versionDate, string individualName, string organisationName, string phoneVoice, string phoneFacsimile, string deliveryPoint, string city, string administrativeArea, string postalCode, string country, string electronicMailAddress, string role, string functionalLanguage)
        {

            using (var sessionScope = new SessionScope())
            {
                var session = sessionScope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        var featureCatalogue = NHibernate.Criterion.DetachedCriteria.For<FcFeatureCatalogue>()
                        .Add(NHibernate.Criterion.Restrictions.Eq("Id", id))
                        .GetExecutableCriteria(session)
                        .UniqueResult<FcFeatureCatalogue>();

                        if (featureCatalogue == null)
                        {
                            featureCatalogue = new FcFeatureCatalogue();
                            featureCatalogue.Id = id;
                            featureCatalogue.Scope = scope;
                            featureCatalogue.FieldApplication = fieldApplication;
                            featureCatalogue.VersionNumber = versionNumber;
                            featureCatalogue.VersionDate = versionDate;
                            featureCatalogue.IndividualName = individualName;
                            featureCatalogue.OrganisationName = organisationName;
                            featureCatalogue.PhoneVoice = phoneVoice;
                            featureCatalogue.PhoneFacsimile = phoneFacsimile;
                            featureCatalogue.DeliveryPoint = deliveryPoint;
                            featureCatalogue.City = city;
                            featureCatalogue.AdministrativeArea = administrativeArea;
                            featureCatalogue.PostalCode = postalCode;
                            featureCatalogue.Country = country;
                            featureCatalogue.ElectronicMailAddress = electronicMailAddress;
                            featureCatalogue.Role = role;
                            featureCatalogue.FunctionalLanguage = functionalLanguage;

                            // The Id comes from the caller, not from a generator. The insert is
                            // flushed by Commit, so a database constraint failure surfaces there
                            // and goes to the catch block.
                            session.Save(featureCatalogue);
                            transaction.Commit();

                            return string.Empty;
                        }
                        else
                        {
                            return "Data already exists";
                        }
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // Exceptions are not rethrown. A failure reaches the caller only as this
                        // message, so callers must treat any non-empty return as an error.
                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites every field except Id with the arguments, including null ones, so a caller
        /// that updates one field must pass all the others back unchanged. If the Id is missing,
        /// the transaction is rolled back and "Data not found" is returned.
        /// </summary>
        public string FeatureCatalogueUpdate(string id, string scope, string fieldApplication, string versionNumber, DateTime? versionDate, string individualName, string organisationName, string phoneVoice, string phoneFacsimile, string deliveryPoint, string city, string administrativeArea, string postalCode, string country, string electronicMailAddress, string role, string functionalLanguage)
        {
            using (var sessionScope = new SessionScope())
            {
                var session = sessionScope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        var featureCatalogue = NHibernate.Criterion.DetachedCriteria.For<FcFeatureCatalogue>()
                        .Add(NHibernate.Criterion.Restrictions.Eq("Id", id))
                        .GetExecutableCriteria(session)
                        .UniqueResult<FcFeatureCatalogue>();

                        if (featureCatalogue != null)
                        {
                            featureCatalogue.Scope = scope;
                            featureCatalogue.FieldApplication = fieldApplication;
                            featureCatalogue.VersionNumber = versionNumber;
                            featureCatalogue.VersionDate = versionDate;
                            featureCatalogue.IndividualName = individualName;
                            featureCatalogue.OrganisationName = organisationName;
                            featureCatalogue.PhoneVoice = phoneVoice;
                            featureCatalogue.PhoneFacsimile = phoneFacsimile;
                            featureCatalogue.DeliveryPoint = deliveryPoint;
                            featureCatalogue.City = city;
                            featureCatalogue.AdministrativeArea = administrativeArea;
                            featureCatalogue.PostalCode = postalCode;
                            featureCatalogue.Country = country;
                            featureCatalogue.ElectronicMailAddress = electronicMailAddress;
                            featureCatalogue.Role = role;
                            featureCatalogue.FunctionalLanguage = functionalLanguage;

                            // The entity was loaded in this same session and is already tracked,
                            // so the changed properties are written by the flush at Commit.
                            session.SaveOrUpdate(featureCatalogue);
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
        /// Deletes the catalogue with this Id inside a transaction. It returns an empty string on
        /// success, "Data not found" if there is no such row, or the exception message after
        /// rolling back.
        /// </summary>
        public string FeatureCatalogueDelete(string id)
        {
            using (var sessionScope = new SessionScope())
            {
                var session = sessionScope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        var featureCatalogue = NHibernate.Criterion.DetachedCriteria.For<FcFeatureCatalogue>()
                        .Add(NHibernate.Criterion.Restrictions.Eq("Id", id))
                        .GetExecutableCriteria(session)
                        .UniqueResult<FcFeatureCatalogue>();

                        if (featureCatalogue != null)
                        {
                            // Delete only schedules the removal. The SQL runs at Commit, so a
                            // database error, such as one from rows still pointing at this
                            // catalogue, is raised there and handled by the catch.
                            session.Delete(featureCatalogue);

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
        #endregion
        #endregion

        #region Definition Source
        #region Retrieve
        /// <summary>
        /// Counts definition sources with the same filter precedence as DefinitionSourceRetrieve:
        /// searchField with searchValue first, otherwise an exact Id, otherwise every row. This
        /// keeps the paging totals consistent with the pages.
        /// </summary>
        public int DefinitionSourceRetrieveRecordCount(string id, string searchField, string searchValue)
        {
            int recordCount = 0;

            using (var sessionScope = new SessionScope(NHibernate.FlushMode.Never, Infrastructure.Data.NHibernate.SessionBehaviour.Transactional))
            {
                var criteria = sessionScope.Session.CreateCriteria<FcDefinitionSource>();
                if (searchField != null && searchField != string.Empty
                    && searchValue != null && searchValue != string.Empty)
                {
                    criteria.Add(NHibernate.Criterion.Restrictions.Like(searchField, @"%" + searchValue + "%").IgnoreCase());
                }
                else if (id != null && id != string.Empty)
                {
                    criteria.Add(NHibernate.Criterion.Restrictions.Eq("Id", id));
                }

                recordCount = criteria
                        .SetProjection(NHibernate.Criterion.Projections.RowCount())
                        .UniqueResult<int>();
            }

            return recordCount;
        }

        /// <summary>
        /// Returns one page of definition sources, ordered by Id so that pages stay stable. The
        /// seven projection aliases match DefinitionSourceModel properties for AliasToBean. Paging
        /// follows the same rule as the catalogue retrieve: a non-positive page or size returns
        /// every match.
        /// </summary>
        public IList<DefinitionSourceModel> DefinitionSourceRetrieve(string id, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (var sessionScope = new SessionScope(NHibernate.FlushMode.Never, Infrastructure.Data.NHibernate.SessionBehaviour.Transactional))
            {
                var projectionList = NHibernate.Criterion.Projections.ProjectionList()
                  .Add(NHibernate.Criterion.Projections.Property("Id"), "Id")
                  .Add(NHibernate.Criterion.Projections.Property("Date"), "Date")
                  .Add(NHibernate.Criterion.Projections.Property("DateType"), "DateType")
                  .Add(NHibernate.Criterion.Projections.Property("Edition"), "Edition")
                  .Add(NHibernate.Criterion.Projections.Property("OrganisationName"), "OrganisationName")
                  .Add(NHibernate.Criterion.Projections.Property("Role"), "Role")
                  .Add(NHibernate.Criterion.Projections.Property("OtherCitationDetails"), "OtherCitationDetails");

                var criteria = sessionScope.Session.CreateCriteria<FcDefinitionSource>();
                criteria.AddOrder(NHibernate.Criterion.Order.Asc("Id"));
                if (searchField != null && searchField != string.Empty
                    && searchValue != null && searchValue != string.Empty)
                {
                    criteria.Add(NHibernate.Criterion.Restrictions.Like(searchField, @"%" + searchValue + "%").IgnoreCase());
                }
                else if (id != null && id != string.Empty)
                {
                    criteria.Add(NHibernate.Criterion.Restrictions.Eq("Id", id));
                }

                if (currentPage > 0 && recordPerPage > 0)
                {
                    criteria.SetFirstResult((currentPage - 1) * recordPerPage).SetMaxResults(recordPerPage);
                }

                var results = criteria
                        .SetProjection(projectionList)
                        .SetResultTransformer(Transformers.AliasToBean<DefinitionSourceModel>())
                        .List<DefinitionSourceModel>();

                return results;
            }
        }
        #endregion

        #region Insert/Update/Delete

        /// <summary>
        /// Creates a definition source when its Id is free. date is stored as given, as a string.
        /// The new source is saved whether or not idFeatureCatalog matches a catalogue; when it
        /// matches nothing, the FeatureCatalogue link is simply not set.
        /// </summary>
        public string DefinitionSourceCreate(
            string id,
            string date,
            string dateType,
            string edition,
            string organisationName,
            string role,
            string otherCitationDetails,
            string idFeatureCatalog)
        {

            using (var sessionScope = new SessionScope())
            {
                var session = sessionScope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        var source = NHibernate.Criterion.DetachedCriteria.For<FcDefinitionSource>()
                        .Add(NHibernate.Criterion.Restrictions.Eq("Id", id))
                        .GetExecutableCriteria(session)
                        .UniqueResult<FcDefinitionSource>();

                        if (source == null)
                        {
                            source = new FcDefinitionSource();
                            source.Id = id;
                            source.Date = date;
                            source.DateType = dateType;
                            source.Edition = edition;
                            source.OrganisationName = organisationName;
                            source.Role = role;
                            source.OtherCitationDetails = otherCitationDetails;

                            // The catalogue is looked up in the same session, so the loaded
                            // instance can be attached to the new source as its association.
                            var featureCatalog = NHibernate.Criterion.DetachedCriteria.For<FcFeatureCatalogue>()
                            .Add(NHibernate.Criterion.Restrictions.Eq("Id", idFeatureCatalog))
                            .GetExecutableCriteria(session)
                            .UniqueResult<FcFeatureCatalogue>();

                            if (featureCatalog != null)
                            {
                                source.FeatureCatalogue = featureCatalog;
                            }

                            session.Save(source);
                            transaction.Commit();

                            return string.Empty;
                        }
                        else
                        {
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
        /// Overwrites the six data fields of an existing source. The catalogue link is changed only
        /// when idFeatureCatalog matches a catalogue; if it matches none, the current link is kept
        /// rather than cleared.
        /// </summary>
        public string DefinitionSourceUpdate(
            string id,
            string date,
            string dateType,
            string edition,
            string organisationName,
            string role,
            string otherCitationDetails,
            string idFeatureCatalog)
        {

            using (var sessionScope = new SessionScope())
            {
                var session = sessionScope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        var source = NHibernate.Criterion.DetachedCriteria.For<FcDefinitionSource>()
                        .Add(NHibernate.Criterion.Restrictions.Eq("Id", id))
                        .GetExecutableCriteria(session)
                        .UniqueResult<FcDefinitionSource>();

                        if (source != null)
                        {
                            source.Date = date;
                            source.DateType = dateType;
                            source.Edition = edition;
                            source.OrganisationName = organisationName;
                            source.Role = role;
                            source.OtherCitationDetails = otherCitationDetails;

                            var featureCatalog = NHibernate.Criterion.DetachedCriteria.For<FcFeatureCatalogue>()
                            .Add(NHibernate.Criterion.Restrictions.Eq("Id", idFeatureCatalog))
                            .GetExecutableCriteria(session)
                            .UniqueResult<FcFeatureCatalogue>();

                            if (featureCatalog != null)
                            {
                                source.FeatureCatalogue = featureCatalog;
                            }

                            // The source is already tracked by this session, so Commit flushes
                            // both the field changes and any new catalogue link.
                            session.SaveOrUpdate(source);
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
        /// Removes a definition source by Id and reports the result the same way as
        /// FeatureCatalogueDelete: empty on success, "Data not found", or the exception message
        /// after a rollback.
        /// </summary>
        public string DefinitionSourceDelete(string id)
        {
            using (var sessionScope = new SessionScope())
            {
                var session = sessionScope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        var source = NHibernate.Criterion.DetachedCriteria.For<FcDefinitionSource>()
                        .Add(NHibernate.Criterion.Restrictions.Eq("Id", id))
                        .GetExecutableCriteria(session)
                        .UniqueResult<FcDefinitionSource>();

                        if (source != null)
                        {
                            session.Delete(source);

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
        #endregion
        #endregion

        #region Utility
        /// <summary>
        /// Finds the inheritance relation whose child feature type has this Id and returns the
        /// parent's Id, or null when there is none. It takes the caller's session, so the lookup
        /// runs inside the caller's scope and transaction. If more than one relation names the same
        /// child, UniqueResult throws instead of picking one.
        /// </summary>
        private string FeatureParentCode(ISession session, string featureChildCode)
        {
            var relation = session.CreateCriteria<FcInheritanceRelation>()
                .Add(NHibernate.Criterion.Restrictions.Eq("FeatureTypeChild.Id", featureChildCode))
                .UniqueResult<FcInheritanceRelation>();

            if (relation != null)
            {
                return relation.FeatureTypeParent.Id;
            }
            else
            {
                return null;
            }
        }
        #endregion

    }
}
