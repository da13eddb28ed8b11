/*
 * Reads and writes attribute proposal rows, and builds the read query for listed-value proposals,
 * through NHibernate sessions opened by SessionScope. Reads run a raw SQL string from
 * ProposalAttributeRetrieveQuery. ProposalAttributeRetrieveQueryMapping registers that query's
 * column aliases as typed scalars so AliasToBean can fill ProposalAttributeModel. The record count
 * and the paged list share one builder, so both apply the same filter. Create, update, delete and
 * validation each open a session with commit flush mode and a transaction, load rows with criteria
 * queries, and return a string: empty on success, otherwise a fixed message or the exception text.
 * Both query builders use the two SQL helpers at the end to double single quotes in literal values
 * and to accept a search column only when it has the form of a plain or dotted identifier.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Infrastructure.Data.NHibernate;
using JALVIREN.KUGI2015.Domain;
using JALVIREN.KUGI2015.Domain.Mapping;
using JALVIREN.KUGI2015.Model;
using JALVIREN.KUGI2015.Model.Mapping;
using NHibernate.Transform;
using Infrastructure.Data;
using NHibernate.Criterion;
using NHibernate;
#endregion

namespace JALVIREN.KUGI2015.Service
{
    public partial class ReferenceService : IReferenceService
    {
        #region ProposalAttribute
        /// <summary>
        /// Returns the attribute proposal SQL as a builder without paging, so
        /// ProposalAttributeRetrieve can still append a limit clause. At most one where clause is
        /// added, chosen in priority order: a search on searchField, else attributeId, else
        /// featureId, else featureCode. When every input is null or empty, the query returns all
        /// rows.
        /// </summary>
        private StringBuilder ProposalAttributeRetrieveQuery
        (
            string attributeId
            , string featureId
            , string featureCode
            , string searchField
            , string searchValue
        )
        {
            #region Fields

            // sqlQuery holds the whole statement. sqlCriteria holds only the optional where
            // clause, which is spliced in after the joins and before the order by.
            StringBuilder sqlQuery = new StringBuilder();
            StringBuilder sqlCriteria = new StringBuilder();

            #endregion

            #region Build SQL Statement

            // Each alias below must match a name registered in
            // ProposalAttributeRetrieveQueryMapping and a property of ProposalAttributeModel,
            // because AliasToBean fills the model by alias name. Every fragment ends in a space
            // because the pieces are concatenated with no separator.
            sqlQuery.Append("select ");
            sqlQuery.Append("a.attribute_id as AttributeId, ");
            sqlQuery.Append("a.category_id as CategoryId, ");
            sqlQuery.Append("a.category_code as CategoryCode, ");
            sqlQuery.Append("a.sub_category_id as SubCategoryId, ");
            sqlQuery.Append("a.sub_category_code as SubCategoryCode, ");
            sqlQuery.Append("a.feature_id as FeatureId, ");
            sqlQuery.Append("a.feature_code as FeatureCode, ");
            sqlQuery.Append("a.membername as MemberName, ");
            sqlQuery.Append("a.definition as Definition, ");
            sqlQuery.Append("a.cardinality as Cardinality, ");
            sqlQuery.Append("a.code as Code, ");
            sqlQuery.Append("a.valuemeasurementunit as ValueMeasurementUnit, ");
            sqlQuery.Append("a.valuetype as ValueType, ");
            sqlQuery.Append("a.defsrc_date as DefsrcDate, ");
            sqlQuery.Append("a.defsrc_date_type as DefsrcDateType, ");
            sqlQuery.Append("a.defsrc_edition as DefsrcEdition, ");
            sqlQuery.Append("a.defsrc_organisation_name as DefsrcOrganisationName, ");
            sqlQuery.Append("a.defsrc_role as DefsrcRole, ");
            sqlQuery.Append("a.defsrc_other_citation_details as DefsrcOtherCitationDetails, ");
            sqlQuery.Append("a.proposal_type as ProposalType, ");
            // Maps proposal_type 1 to 4 onto fixed labels cast to varchar(50), so the column has a
            // single text type. Any other value, including null, gives a null description.
            sqlQuery.Append("case when a.proposal_type = 1 then cast('Referensi' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_type = 2 then cast('Usulan Baru' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_type = 3 then cast('Usulan Perubahan' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_type = 4 then cast('Usulan Penghapusan' as character varying(50)) ");
            sqlQuery.Append("     else cast(null as character varying(50)) ");
            sqlQuery.Append("end ProposalTypeDescription, ");
            sqlQuery.Append("a.proposal_status as ProposalStatus, ");
            // Only status values 1, 512 and 1024 get a label. For example, a row with status 2
            // comes back with ProposalStatus 2 and a null ProposalStatusDescription.
            // ProposalAttributeValidation writes status 512.
            sqlQuery.Append("case when a.proposal_status = 1 then cast('Pendaftaran' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_status = 512 then cast('Pengesahan' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_status = 1024 then cast('Pembatalan' as character varying(50)) ");
            sqlQuery.Append("     else cast(null as character varying(50)) ");
            sqlQuery.Append("end ProposalStatusDescription, ");
            sqlQuery.Append("a.proposal_date as ProposalDate, ");
            sqlQuery.Append("a.id_user as IdUser, ");
            sqlQuery.Append("e.fullname as UserFullname, ");
            sqlQuery.Append("f.id_institution as IdInstitution, ");
            sqlQuery.Append("f.name as InstitutionName, ");
            sqlQuery.Append("e.other_institution as OtherInstitution ");

            // The left joins keep attribute rows that have no matching user or institution; for
            // those rows the user and institution columns come back null instead of the row being
            // dropped.
            sqlQuery.Append("from ");
            sqlQuery.Append("iso.tx_attribute as a ");
            sqlQuery.Append("left join iso.tm_user as e ");
            sqlQuery.Append("on a.id_user = e.id_user ");
            sqlQuery.Append("left join iso.tm_institution as f ");
            sqlQuery.Append("on e.id_institution = f.id_institution ");

            // The search branch runs only when searchField passes IsSqlIdentifier and both strings
            // are non-empty; otherwise the id filters below are tried. searchField goes into the
            // SQL as written, and searchValue is quoted and wrapped in % so it matches anywhere in
            // the column. For example, searchField "a.code" with value "ab" gives where a.code
            // like '%ab%'.
            if (searchField != null
                && searchField != string.Empty
                && IsSqlIdentifier(searchField)
                && searchValue != null
                && searchValue != string.Empty)
            {
                sqlCriteria.Append("where " + searchField + " like '%" + EscapeSqlLiteral(searchValue) + "%' ");
            }
            else
            {
                // The id filters exclude each other: once attributeId is non-empty, featureId and
                // featureCode are ignored, and a non-empty featureId likewise hides featureCode.
                if (attributeId != null
                    && attributeId != string.Empty)
                {
                    // EscapeSqlLiteral doubles any single quote before the value goes between
                    // quotes, so an input of a'b is written as 'a''b'.
                    sqlCriteria.Append("where attribute_id = '" + EscapeSqlLiteral(attributeId) + "' ");
                }
                else
                {
                    if (featureId != null
                        && featureId != string.Empty)
                    {
                        sqlCriteria.Append("where feature_id = '" + EscapeSqlLiteral(featureId) + "' ");
                    }
                    else
                    {
                        if (featureCode != null
                            && featureCode != string.Empty)
                        {
                            sqlCriteria.Append("where feature_code = '" + EscapeSqlLiteral(featureCode) + "' ");
                        }
                    }
                }
            }

            // An empty sqlCriteria appends nothing, which leaves the query unfiltered.
            sqlQuery.Append(sqlCriteria.ToString());

            // Ordering by member name and then proposal date gives the paged retrieve a fixed
            // sequence to slice. Rows with equal name and date have no defined order among
            // themselves. A limit clause appended later must come after this order by.
            sqlQuery.Append("order by ");
            sqlQuery.Append("a.membername, ");
            sqlQuery.Append("a.proposal_date ");

            #endregion

            return sqlQuery;
        }

        /// <summary>
        /// Declares each alias of the attribute query as a typed scalar so NHibernate returns the
        /// columns under those names and types for the AliasToBean transformer. It changes and
        /// returns the same query object. Cardinality, ProposalType and ProposalStatus are read as
        /// Int32, ProposalDate as DateTime, and the rest as strings. A column added to the builder
        /// needs a matching entry here.
        /// </summary>
        private NHibernate.ISQLQuery ProposalAttributeRetrieveQueryMapping
        (
            NHibernate.ISQLQuery query
        )
        {
            query.AddScalar("AttributeId", NHibernateUtil.String);
            query.AddScalar("CategoryId", NHibernateUtil.String);
            query.AddScalar("CategoryCode", NHibernateUtil.String);
            query.AddScalar("SubCategoryId", NHibernateUtil.String);
            query.AddScalar("SubCategoryCode", NHibernateUtil.String);
            query.AddScalar("FeatureId", NHibernateUtil.String);
            query.AddScalar("FeatureCode", NHibernateUtil.String);
            query.AddScalar("MemberName", NHibernateUtil.String);
            query.AddScalar("Definition", NHibernateUtil.String);
            query.AddScalar("Cardinality", NHibernateUtil.Int32);
            query.AddScalar("Code", NHibernateUtil.String);
            query.AddScalar("ValueMeasurementUnit", NHibernateUtil.String);
            query.AddScalar("ValueType", NHibernateUtil.String);
            query.AddScalar("DefsrcDate", NHibernateUtil.String);
            query.AddScalar("DefsrcDateType", NHibernateUtil.String);
            query.AddScalar("DefsrcEdition", NHibernateUtil.String);
            query.AddScalar("DefsrcOrganisationName", NHibernateUtil.String);
            query.AddScalar("DefsrcRole", NHibernateUtil.String);
            query.AddScalar("DefsrcOtherCitationDetails", NHibernateUtil.String);
            query.AddScalar("ProposalType", NHibernateUtil.Int32);
            query.AddScalar("ProposalTypeDescription", NHibernateUtil.String);
            query.AddScalar("ProposalStatus", NHibernateUtil.Int32);
            query.AddScalar("ProposalStatusDescription", NHibernateUtil.String);
            query.AddScalar("ProposalDate", NHibernateUtil.DateTime);
            query.AddScalar("IdUser", NHibernateUtil.String);
            query.AddScalar("UserFullname", NHibernateUtil.String);
            query.AddScalar("IdInstitution", NHibernateUtil.String);
            query.AddScalar("InstitutionName", NHibernateUtil.String);
            query.AddScalar("OtherInstitution", NHibernateUtil.String);

            return query;
        }

        /// <summary>
        /// Counts matching rows by running the full unpaged query through the same builder and
        /// mapping, then taking the size of the loaded list. The count therefore agrees with the
        /// filter ProposalAttributeRetrieve uses, but every matching row is loaded to produce the
        /// number.
        /// </summary>
        public int ProposalAttributeRetrieveRecordCount
        (
            string attributeId
            , string featureId
            , string featureCode
            , string searchField
            , string searchValue
        )
        {
            using (SessionScope scope = new SessionScope())
            {
                ISQLQuery query = scope.Session.CreateSQLQuery(ProposalAttributeRetrieveQuery(attributeId, featureId, featureCode, searchField, searchValue).ToString());
                query = ProposalAttributeRetrieveQueryMapping(query);
                var result = query.SetResultTransformer(Transformers.AliasToBean<ProposalAttributeModel>()).List<ProposalAttributeModel>();
                return result.Count;
            }
        }

        /// <summary>
        /// Returns one page of attribute proposals. currentPage counts from 1. When currentPage or
        /// recordPerPage is zero or negative, every matching row is returned instead.
        /// </summary>
        public IList<ProposalAttributeModel> ProposalAttributeRetrieve
        (
            string attributeId
            , string featureId
            , string featureCode
            , string searchField
            , string searchValue

            , int currentPage
            , int recordPerPage
        )
        {
            using (SessionScope scope = new SessionScope())
            {
                // The builder stays a StringBuilder here so the paging clause can be appended
                // before the SQL string is produced.
                var sqlQuery = ProposalAttributeRetrieveQuery(attributeId, featureId, featureCode, searchField, searchValue);

                if (currentPage > 0
                    && recordPerPage > 0)
                {
                    // For currentPage 3 and recordPerPage 10, this appends limit 10 offset 20,
                    // giving rows 21 to 30 in the builder's order. The clause lands after the
                    // order by that the builder already wrote.
                    sqlQuery.Append("limit " + recordPerPage + " offset " + ((currentPage - 1) * recordPerPage));
                }

                var query = scope.Session.CreateSQLQuery(sqlQuery.ToString());
                // Scalars are registered before List runs; the transformer then builds one
                // ProposalAttributeModel per returned row.
                query = ProposalAttributeRetrieveQueryMapping(query);
                var result = query.SetResultTransformer(Transformers.AliasToBean<ProposalAttributeModel>()).List<ProposalAttributeModel>();
                return result;
            }
        }

        /// <summary>
        /// Inserts a new attribute proposal. Returns an empty string on success, "Data already
        /// exists" when a matching row is found, or the exception message after a rollback.
        /// Category, subcategory and feature ids are stored only when a row with that id exists;
        /// the three code inputs are each looked up as an FcFeatureType id.
        /// </summary>
        public string ProposalAttributeCreate
        (
            string categoryId
            , string categoryCode
            , string subCategoryId
            , string subCategoryCode
            , string featureId
            , string featureCode

            , string definition
            , int? cardinality
            , string code
            , string valueMeasurementUnit
            , string valueType
            , string defsrcDate
            , string defsrcDateType
            , string defsrcEdition
            , string defsrcOrganisationName
            , string defsrcRole
            , string defsrcOtherCitationDetails
            , int proposalType
            , int proposalStatus
            , string idUser
        )
        {
            // With FlushMode.Commit, queries in this block do not flush pending changes; the
            // insert is sent when Commit runs.
            using (SessionScope scope = new SessionScope(NHibernate.FlushMode.Commit))
            {
                ISession session = scope.Session;

                // The transaction begins before the try so the catch and finally blocks can
                // reference it on every path.
                ITransaction transaction = session.BeginTransaction();

                try
                {
                    // Cek duplikasi
                    IList<TxAttribute> duplicateData = scope.Session
                        .CreateCriteria<TxAttribute>()
                        .Add(Restrictions.Eq("Code", code))
                        .Add(Restrictions.Eq("FeatureId", featureId))
                        .Add(Restrictions.Eq("FeatureCode", featureCode))
                        .Add(Restrictions.Eq("ProposalType", proposalType))
                        .Add(Restrictions.Eq("ProposalStatus", proposalStatus))
                        .List<TxAttribute>();
                    // The duplicate test matches on the code, the feature, ProposalType and
                    // ProposalStatus. An existing row with all of these blocks the insert. The
                    // open transaction is not committed and is disposed in finally.
                    if (duplicateData != null
                        && duplicateData.Count > 0)
                    {
                        return "Data already exists";
                    }

                    // The duplicate check above compares the featureId and featureCode arguments
                    // as given, before they are resolved below.
                    TxAttribute attribute = new TxAttribute();

                    // The primary key is a new GUID in string form, assigned here rather than by
                    // the database.
                    attribute.Id = System.Guid.NewGuid().ToString();
                    // FeatureId and FeatureCode start as null and are filled below only when their
                    // lookups succeed, so an unknown feature id or code is stored as null rather
                    // than as the given text.
                    attribute.FeatureId = null;
                    attribute.FeatureCode = null;
                    attribute.Code = code;
                    attribute.Cardinality = cardinality;

                    attribute.Definition = definition;
                    attribute.ValueMeasurementUnit = valueMeasurementUnit;
                    attribute.ValueType = valueType;
                    attribute.DefsrcDate = defsrcDate;
                    attribute.DefsrcDateType = defsrcDateType;
                    attribute.DefsrcEdition = defsrcEdition;
                    attribute.DefsrcOrganisationName = defsrcOrganisationName;
                    attribute.DefsrcRole = defsrcRole;
                    attribute.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                    attribute.ProposalType = proposalType;
                    attribute.ProposalStatus = proposalStatus;
                    // ProposalDate takes the server's local clock at the time of the call.
                    attribute.ProposalDate = System.DateTime.Now;
                    attribute.IdUser = idUser;

                    // Each optional reference is looked up by primary key with UniqueResult, which
                    // yields null when no row exists. An empty input or a missing row leaves the
                    // property unassigned here.
                    if (categoryId != null
                        && categoryId != string.Empty)
                    {
                        TxCategory category = scope.Session
                            .CreateCriteria<TxCategory>()
                            .Add(Restrictions.Eq("Id", categoryId))
                            .UniqueResult<TxCategory>();
                        if (category != null)
                        {
                            attribute.CategoryId = category.Id;
                        }
                    }
                    // categoryCode is resolved against FcFeatureType, the same entity used for
                    // subCategoryCode and featureCode, and the stored value is the Id of the row
                    // found.
                    if (categoryCode != null
                        && categoryCode != string.Empty)
                    {
                        FcFeatureType featureType = scope.Session
                            .CreateCriteria<FcFeatureType>()
                            .Add(Restrictions.Eq("Id", categoryCode))
                            .UniqueResult<FcFeatureType>();
                        if (featureType != null)
                        {
                            attribute.CategoryCode = featureType.Id;
                        }
                    }
                    if (subCategoryId != null
                        && subCategoryId != string.Empty)
                    {
                        TxSubCategory subCategory = scope.Session
                            .CreateCriteria<TxSubCategory>()
                            .Add(Restrictions.Eq("Id", subCategoryId))
                            .UniqueResult<TxSubCategory>();
                        if (subCategory != null)
                        {
                            attribute.SubCategoryId = subCategory.Id;
                        }
                    }
                    if (subCategoryCode != null
                        && subCategoryCode != string.Empty)
                    {
                        FcFeatureType featureType = scope.Session
                            .CreateCriteria<FcFeatureType>()
                            .Add(Restrictions.Eq("Id", subCategoryCode))
                            .UniqueResult<FcFeatureType>();
                        if (featureType != null)
                        {
                            attribute.SubCategoryCode = featureType.Id;
                        }
                    }
                    if (featureId != null
                        && featureId != string.Empty)
                    {
                        TxFeature feature = scope.Session
                            .CreateCriteria<TxFeature>()
                            .Add(Restrictions.Eq("Id", featureId))
                            .UniqueResult<TxFeature>();
                        if (feature != null)
                        {
                            attribute.FeatureId = feature.Id;
                        }
                    }
                    if (featureCode != null
                        && featureCode != string.Empty)
                    {
                        FcFeatureType featureType = scope.Session
                            .CreateCriteria<FcFeatureType>()
                            .Add(Restrictions.Eq("Id", featureCode))
                            .UniqueResult<FcFeatureType>();
                        if (featureType != null)
                        {
                            attribute.FeatureCode = featureType.Id;
                        }
                    }

                    // Save registers the new entity. Under commit flush mode the insert runs
                    // inside Commit, so a database error surfaces there and is caught below.
                    session.Save(attribute);

                    transaction.Commit();

                    return string.Empty;
                }
                catch (Exception ex)
                {
                    // The rollback discards the pending insert. The exception text goes back to
                    // the caller instead of being rethrown.
                    transaction.Rollback();

                    return ex.Message;
                }
                finally
                {
                    // The finally block runs on every return path, including the early duplicate
                    // return, and disposes the transaction.
                    if (transaction != null)
                    {
                        transaction.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites every descriptive field of the attribute proposal found by attributeId.
        /// Returns an empty string, "Data not found", or the exception message. Unlike create, it
        /// does no duplicate check, and it stamps ProposalDate and IdUser anew.
        /// </summary>
        public string ProposalAttributeUpdate
        (
            string attributeId
            , string categoryId
            , string categoryCode
            , string subCategoryId
            , string subCategoryCode
            , string featureId
            , string featureCode

            , string definition
            , int? cardinality
            , string code
            , string valueMeasurementUnit
            , string valueType
            , string defsrcDate
            , string defsrcDateType
            , string defsrcEdition
            , string defsrcOrganisationName
            , string defsrcRole
            , string defsrcOtherCitationDetails
            , int proposalType
            , int proposalStatus
            , string idUser
        )
        {
            using (SessionScope scope = new SessionScope(NHibernate.FlushMode.Commit))
            {
                ISession session = scope.Session;

                ITransaction transaction = session.BeginTransaction();

                try
                {
                    TxAttribute attribute = scope.Session
                        .CreateCriteria<TxAttribute>()
                        .Add(Restrictions.Eq("Id", attributeId))
                        .UniqueResult<TxAttribute>();
                    // A missing row is rolled back and reported as text without throwing; the
                    // finally block still disposes the transaction.
                    if (attribute == null)
                    {
                        transaction.Rollback();
                        return "Data not found";
                    }

                    // FeatureId and FeatureCode are cleared before the lookups, so they become
                    // null unless resolved again. CategoryId, CategoryCode, SubCategoryId and
                    // SubCategoryCode keep their stored values when the input is empty or not
                    // found. For example, an empty featureId removes the feature link, but an
                    // empty categoryId leaves the category link as it was.
                    attribute.FeatureId = null;
                    attribute.FeatureCode = null;
                    attribute.Code = code;
                    attribute.Cardinality = cardinality;

                    attribute.Definition = definition;
                    attribute.ValueMeasurementUnit = valueMeasurementUnit;
                    attribute.ValueType = valueType;
                    attribute.DefsrcDate = defsrcDate;
                    attribute.DefsrcDateType = defsrcDateType;
                    attribute.DefsrcEdition = defsrcEdition;
                    attribute.DefsrcOrganisationName = defsrcOrganisationName;
                    attribute.DefsrcRole = defsrcRole;
                    attribute.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                    attribute.ProposalType = proposalType;
                    attribute.ProposalStatus = proposalStatus;
                    attribute.ProposalDate = System.DateTime.Now;
                    attribute.IdUser = idUser;

                    if (categoryId != null
                        && categoryId != string.Empty)
                    {
                        TxCategory category = scope.Session
                            .CreateCriteria<TxCategory>()
                            .Add(Restrictions.Eq("Id", categoryId))
                            .UniqueResult<TxCategory>();
                        if (category != null)
                        {
                            attribute.CategoryId = category.Id;
                        }
                    }
                    if (categoryCode != null
                        && categoryCode != string.Empty)
                    {
                        FcFeatureType featureType = scope.Session
                            .CreateCriteria<FcFeatureType>()
                            .Add(Restrictions.Eq("Id", categoryCode))
                            .UniqueResult<FcFeatureType>();
                        if (featureType != null)
                        {
                            attribute.CategoryCode = featureType.Id;
                        }
                    }
                    if (subCategoryId != null
                        && subCategoryId != string.Empty)
                    {
                        TxSubCategory subCategory = scope.Session
                            .CreateCriteria<TxSubCategory>()
                            .Add(Restrictions.Eq("Id", subCategoryId))
                            .UniqueResult<TxSubCategory>();
                        if (subCategory != null)
                        {
                            attribute.SubCategoryId = subCategory.Id;
                        }
                    }
                    if (subCategoryCode != null
                        && subCategoryCode != string.Empty)
                    {
                        FcFeatureType featureType = scope.Session
                            .CreateCriteria<FcFeatureType>()
                            .Add(Restrictions.Eq("Id", subCategoryCode))
                            .UniqueResult<FcFeatureType>();
                        if (featureType != null)
                        {
                            attribute.SubCategoryCode = featureType.Id;
                        }
                    }
                    if (featureId != null
                        && featureId != string.Empty)
                    {
                        TxFeature feature = scope.Session
                            .CreateCriteria<TxFeature>()
                            .Add(Restrictions.Eq("Id", featureId))
                            .UniqueResult<TxFeature>();
                        if (feature != null)
                        {
                            attribute.FeatureId = feature.Id;
                        }
                    }
                    if (featureCode != null
                        && featureCode != string.Empty)
                    {
                        FcFeatureType featureType = scope.Session
                            .CreateCriteria<FcFeatureType>()
                            .Add(Restrictions.Eq("Id", featureCode))
                            .UniqueResult<FcFeatureType>();
                        if (featureType != null)
                        {
                            attribute.FeatureCode = featureType.Id;
                        }
                    }

                    // The entity was loaded through this session, so its changed fields are
                    // written to the database when Commit flushes.
                    session.SaveOrUpdate(attribute);

                    transaction.Commit();

                    return string.Empty;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();

                    return ex.Message;
                }
                finally
                {
                    if (transaction != null)
                    {
                        transaction.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Removes one attribute proposal by id. Returns an empty string when it is deleted, "Data
        /// not found" when no row has that id, or the exception message after a rollback.
        /// </summary>
        public string ProposalAttributeDelete
        (
            string attributeId
        )
        {
            using (SessionScope scope = new SessionScope(NHibernate.FlushMode.Commit))
            {
                ISession session = scope.Session;

                ITransaction transaction = session.BeginTransaction();

                try
                {
                    TxAttribute attribute = scope.Session
                        .CreateCriteria<TxAttribute>()
                        .Add(Restrictions.Eq("Id", attributeId))
                        .UniqueResult<TxAttribute>();
                    if (attribute == null)
                    {
                        transaction.Rollback();
                        return "Data not found";
                    }

                    // The delete is sent at Commit, so a database error raised there is caught and
                    // returned as text.
                    session.Delete(attribute);

                    transaction.Commit();

                    return string.Empty;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();

                    return ex.Message;
                }
                finally
                {
                    if (transaction != null)
                    {
                        transaction.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the proposal status of one attribute to 512, which the retrieve query shows with
        /// its second status label. Every other field, including ProposalDate, stays unchanged.
        /// Returns the same empty-string, "Data not found" or exception-text results as delete.
        /// </summary>
        public string ProposalAttributeValidation
        (
            string attributeId
        )
        {
            using (SessionScope scope = new SessionScope(NHibernate.FlushMode.Commit))
            {
                ISession session = scope.Session;

                ITransaction transaction = session.BeginTransaction();

                try
                {
                    TxAttribute attribute = scope.Session
                        .CreateCriteria<TxAttribute>()
                        .Add(Restrictions.Eq("Id", attributeId))
                        .UniqueResult<TxAttribute>();
                    if (attribute == null)
                    {
                        transaction.Rollback();
                        return "Data not found";
                    }

                    attribute.ProposalStatus = 512;

                    session.SaveOrUpdate(attribute);

                    transaction.Commit();

                    return string.Empty;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();

                    return ex.Message;
                }
                finally
                {
                    if (transaction != null)
                    {
                        transaction.Dispose();
                    }
                }
            }
        }
        #endregion

        #region ProposalListedValue
        /// <summary>
        /// Builds the native SQL for listed-value proposals, with the same filter order as the
        /// attribute query: search column, then listedValueId, attributeId and attributeCode.
        /// </summary>
        private StringBuilder ProposalListedValueRetrieveQuery
        (
            string listedValueId
            , string attributeId
            , string attributeCode
            , string searchField
            , string searchValue
        )
        {
            #region Fields

            // As in the attribute builder, the where clause is built separately and inserted
            // between the joins and the order by.
            StringBuilder sqlQuery = new StringBuilder();
            StringBuilder sqlCriteria = new StringBuilder();

            #endregion

            #region Build SQL Statement

            // These aliases follow the attribute query's rule: results are filled by alias name,
            // so any scalar mapping for this query must register the same names and types.
            sqlQuery.Append("select ");
            sqlQuery.Append("a.listed_value_id as ListedValueId, ");
            sqlQuery.Append("a.category_id as CategoryId, ");
            sqlQuery.Append("a.category_code as CategoryCode, ");
            sqlQuery.Append("a.sub_category_id as SubCategoryId, ");
            sqlQuery.Append("a.sub_category_code as SubCategoryCode, ");
            sqlQuery.Append("a.feature_id as FeatureId, ");
            sqlQuery.Append("a.feature_code as FeatureCode, ");
            sqlQuery.Append("a.attribute_id as AttributeId, ");
            sqlQuery.Append("a.attribute_code as AttributeCode, ");
            sqlQuery.Append("a.label as Label, ");
            sqlQuery.Append("a.definition as Definition, ");
            sqlQuery.Append("a.defsrc_date as DefsrcDate, ");
            sqlQuery.Append("a.defsrc_date_type as DefsrcDateType, ");
            sqlQuery.Append("a.defsrc_edition as DefsrcEdition, ");
            sqlQuery.Append("a.defsrc_organisation_name as DefsrcOrganisationName, ");
            sqlQuery.Append("a.defsrc_role as DefsrcRole, ");
            sqlQuery.Append("a.defsrc_other_citation_details as DefsrcOtherCitationDetails, ");
            sqlQuery.Append("a.proposal_type as ProposalType, ");
            // The type and status labels repeat the attribute query's case expressions, so a label
            // change must be made in both builders for them to agree.
            sqlQuery.Append("case when a.proposal_type = 1 then cast('Referensi' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_type = 2 then cast('Usulan Baru' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_type = 3 then cast('Usulan Perubahan' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_type = 4 then cast('Usulan Penghapusan' as character varying(50)) ");
            sqlQuery.Append("     else cast(null as character varying(50)) ");
            sqlQuery.Append("end ProposalTypeDescription, ");
            sqlQuery.Append("a.proposal_status as ProposalStatus, ");
            sqlQuery.Append("case when a.proposal_status = 1 then cast('Pendaftaran' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_status = 512 then cast('Pengesahan' as character varying(50)) ");
            sqlQuery.Append("     when a.proposal_status = 1024 then cast('Pembatalan' as character varying(50)) ");
            sqlQuery.Append("     else cast(null as character varying(50)) ");
            sqlQuery.Append("end ProposalStatusDescription, ");
            sqlQuery.Append("a.proposal_date as ProposalDate, ");
            sqlQuery.Append("a.id_user as IdUser, ");
            sqlQuery.Append("e.fullname as UserFullname, ");
            sqlQuery.Append("f.id_institution as IdInstitution, ");
            sqlQuery.Append("f.name as InstitutionName, ");
            sqlQuery.Append("e.other_institution as OtherInstitution ");

            sqlQuery.Append("from ");
            sqlQuery.Append("iso.tx_listed_value as a ");
            // The definition reference and definition source tables are left joined, so listed
            // values without a definition reference still appear.
            sqlQuery.Append("left join iso.fc_definitionreference as b ");
            sqlQuery.Append("on a.id_definitionreference = b.id_definitionreference ");
            sqlQuery.Append("left join iso.fc_definitionsource as c ");
            sqlQuery.Append("on b.id_definitionsource = c.id_definitionsource ");
            sqlQuery.Append("left join iso.tm_user as e ");
            sqlQuery.Append("on a.id_user = e.id_user ");
            sqlQuery.Append("left join iso.tm_institution as f ");
            sqlQuery.Append("on e.id_institution = f.id_institution ");

            // If searchField fails IsSqlIdentifier, for example "code;x" or "a.b.c", the search is
            // dropped without error and the id filters apply instead.
            if (searchField != null
                && searchField != string.Empty
                && IsSqlIdentifier(searchField)
                && searchValue != null
                && searchValue != string.Empty)
            {
                sqlCriteria.Append("where " + searchField + " like '%" + EscapeSqlLiteral(searchValue) + "%' ");
            }
            else
            {
                if (listedValueId != null
                    && listedValueId != string.Empty)
                {
                    sqlCriteria.Append("where listed_value_id = '" + EscapeSqlLiteral(listedValueId) + "' ");
                }
                else
                {
                    if (attributeId != null
                        && attributeId != string.Empty)
                    {
                        sqlCriteria.Append("where attribute_id = '" + EscapeSqlLiteral(attributeId) + "' ");
                    }
                    else
                    {
                        if (attributeCode != null
                            && attributeCode != string.Empty)
                        {
                            sqlCriteria.Append("where attribute_code = '" + EscapeSqlLiteral(attributeCode) + "' ");
                        }
                    }
                }
            }

            // With no usable input, no where clause is added and every listed value is returned.
            sqlQuery.Append(sqlCriteria.ToString());

            // Unlike the attribute query, rows are ordered by proposal date first, so earlier
            // proposals come first and the label only breaks ties.
            sqlQuery.Append("order by ");
            sqlQuery.Append("a.proposal_date, ");
            sqlQuery.Append("a.label ");

            #endregion

            return sqlQuery;
        }
        #endregion

        #region SQL Helpers
        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL literal; for
        /// example, it's becomes it''s. Null passes through as null, and every other character is
        /// left as it is.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts a name made of a letter or underscore followed by letters, digits or
        /// underscores, with at most one dot-separated qualifier, such as "code" or "a.membername".
        /// Spaces, quotes, a leading digit or a second dot fail the match, and null returns false.
        /// </summary>
        private static bool IsSqlIdentifier(string value)
        {
            return value != null
                && Regex.IsMatch(value, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$");
        }
        #endregion
    }
}
