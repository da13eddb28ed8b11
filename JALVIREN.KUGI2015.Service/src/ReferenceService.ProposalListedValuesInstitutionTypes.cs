/*
 * Handles listed-value proposals and institution types through NHibernate. Proposal reads run the
 * SQL text built by ProposalListedValueRetrieveQuery, declare its result columns in
 * ProposalListedValueRetrieveQueryMapping, and map each row onto ProposalListedValueModel; the
 * count and the page use the same query text, so they agree. Proposal writes load or create a
 * TxListedValue inside one transaction, resolve each reference argument against its own table, and
 * report the outcome as a string: empty on success, a message otherwise. Institution-type reads
 * use criteria queries whose count and page apply the same filters, and creating one is refused
 * when its description already exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NHibernate.Transform;
using NHibernate.Criterion;
using NHibernate;
using Infrastructure.Data.NHibernate;
using JALVIREN.KUGI2015.Domain;
using JALVIREN.KUGI2015.Domain.Mapping;
using JALVIREN.KUGI2015.Model;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Service
{
    public partial class ReferenceService : IReferenceService
    {
        /// <summary>
        /// Declares the 27 result columns of the proposal SQL with their NHibernate types:
        /// ProposalType and ProposalStatus as Int32, ProposalDate as DateTime, and every other
        /// column as String. AliasToBean later sets the ProposalListedValueModel property whose
        /// name matches each alias. So the SQL must return a column under each alias, and a new
        /// column must be added both to the SQL and here. The same query object is returned so the
        /// call can be chained.
        /// </summary>
        private ISQLQuery ProposalListedValueRetrieveQueryMapping(ISQLQuery query)
        {
            query.AddScalar("ListedValueId", NHibernate.NHibernateUtil.String);
            query.AddScalar("CategoryId", NHibernate.NHibernateUtil.String);
            query.AddScalar("CategoryCode", NHibernate.NHibernateUtil.String);
            query.AddScalar("SubCategoryId", NHibernate.NHibernateUtil.String);
            query.AddScalar("SubCategoryCode", NHibernate.NHibernateUtil.String);
            query.AddScalar("FeatureId", NHibernate.NHibernateUtil.String);
            query.AddScalar("FeatureCode", NHibernate.NHibernateUtil.String);
            query.AddScalar("AttributeId", NHibernate.NHibernateUtil.String);
            query.AddScalar("AttributeCode", NHibernate.NHibernateUtil.String);
            query.AddScalar("Label", NHibernate.NHibernateUtil.String);
            query.AddScalar("Definition", NHibernate.NHibernateUtil.String);
            query.AddScalar("DefsrcDate", NHibernate.NHibernateUtil.String);
            query.AddScalar("DefsrcDateType", NHibernate.NHibernateUtil.String);
            query.AddScalar("DefsrcEdition", NHibernate.NHibernateUtil.String);
            query.AddScalar("DefsrcOrganisationName", NHibernate.NHibernateUtil.String);
            query.AddScalar("DefsrcRole", NHibernate.NHibernateUtil.String);
            query.AddScalar("DefsrcOtherCitationDetails", NHibernate.NHibernateUtil.String);
            query.AddScalar("ProposalType", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("ProposalTypeDescription", NHibernate.NHibernateUtil.String);
            query.AddScalar("ProposalStatus", NHibernate.NHibernateUtil.Int32);
            query.AddScalar("ProposalStatusDescription", NHibernate.NHibernateUtil.String);
            query.AddScalar("ProposalDate", NHibernate.NHibernateUtil.DateTime);
            query.AddScalar("IdUser", NHibernate.NHibernateUtil.String);
            query.AddScalar("UserFullname", NHibernate.NHibernateUtil.String);
            query.AddScalar("IdInstitution", NHibernate.NHibernateUtil.String);
            query.AddScalar("InstitutionName", NHibernate.NHibernateUtil.String);
            query.AddScalar("OtherInstitution", NHibernate.NHibernateUtil.String);
            return query;
        }

        /// <summary>
        /// Returns how many proposal rows match the filters. It does this by running the same SQL
        /// as ProposalListedValueRetrieve with no limit clause, loading every row and counting the
        /// list. The total therefore covers all matches, not one page.
        /// </summary>
        public int ProposalListedValueRetrieveRecordCount(string listedValueId, string attributeId, string attributeCode, string searchField, string searchValue)
        {
            // Asks for FlushMode.Never because this path only reads and has no pending changes to
            // write.
            using (SessionScope scope = new SessionScope(FlushMode.Never, SessionBehaviour.Transactional))
            {

                // The filter arguments go straight into ProposalListedValueRetrieveQuery, so this
                // count uses exactly the same WHERE logic as the paged retrieve.
                ISQLQuery query = scope.Session.CreateSQLQuery(ProposalListedValueRetrieveQuery(listedValueId, attributeId, attributeCode, searchField, searchValue).ToString());
                query = ProposalListedValueRetrieveQueryMapping(query);

                // Rows are mapped fully onto models even though only their number is used. Because
                // the mapping is shared, a column missing from the SQL fails here just as it would
                // in the retrieve.
                IList<ProposalListedValueModel> listListedValue = query.SetResultTransformer(Transformers.AliasToBean<ProposalListedValueModel>()).List<ProposalListedValueModel>();

                return listListedValue.Count;
            }
        }

        /// <summary>
        /// Returns one page of matching proposals, or every match when currentPage or recordPerPage
        /// is zero or negative. Pages are numbered from 1.
        /// </summary>
        public IList<ProposalListedValueModel> ProposalListedValueRetrieve(string listedValueId, string attributeId, string attributeCode, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (SessionScope scope = new SessionScope(FlushMode.Never, SessionBehaviour.Transactional))
            {
                // Kept as a StringBuilder rather than turned into a string at once, so the paging
                // clause can be appended to the end of the built query.
                StringBuilder queryBuilder = ProposalListedValueRetrieveQuery(listedValueId, attributeId, attributeCode, searchField, searchValue);

                if (currentPage > 0 && recordPerPage > 0)
                {
                    // Worked example: currentPage 3 and recordPerPage 20 append "limit 20 offset
                    // 40", which skips pages 1 and 2. The clause is appended with no leading
                    // space, so the built text has to end in whitespace for the SQL to stay valid.
                    queryBuilder.Append("limit " + recordPerPage + " offset " + ((currentPage - 1) * recordPerPage));
                }

                ISQLQuery query = scope.Session.CreateSQLQuery(queryBuilder.ToString());
                query = ProposalListedValueRetrieveQueryMapping(query);

                IList<ProposalListedValueModel> listListedValue = query.SetResultTransformer(Transformers.AliasToBean<ProposalListedValueModel>()).List<ProposalListedValueModel>();

                return listListedValue;
            }
        }

        /// <summary>
        /// Inserts a new proposal row. It returns "Data already exists" when an identical proposal
        /// is present, an empty string on success, or an exception message after a rollback. Each
        /// reference argument is stored only when it names an existing row; otherwise that field is
        /// left unset.
        /// </summary>
        public string ProposalListedValueCreate(string categoryId, string categoryCode, string subCategoryId, string subCategoryCode, string featureId, string featureCode, string attributeId, string attributeCode, string label, string definition, string defsrcDate, string defsrcDateType, string defsrcEdition, string defsrcOrganisationName, string defsrcRole, string defsrcOtherCitationDetails, int proposalType, int proposalStatus, string idUser)
        {
            // Asks for FlushMode.Commit, so the insert is written when the transaction commits
            // rather than at each query.
            using (SessionScope scope = new SessionScope(FlushMode.Commit, SessionBehaviour.Transactional))
            {
                ISession session = scope.Session;
                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        // The attribute code is stored as the id of the property type that it names.
                        IList<TxListedValue> listListedValue = scope.Session.CreateCriteria<TxListedValue>()
                                                                     .Add(Restrictions.Eq("Label", label))
                                                                     .Add(Restrictions.Eq("AttributeId", attributeId))
                                                                     .Add(attributeCode == null ? Restrictions.IsNull("AttributeCode") : Subqueries.PropertyIn("AttributeCode", DetachedCriteria.For<FcPropertyType>().Add(Restrictions.Eq("MemberName", attributeCode)).SetProjection(Projections.Id())))
                                                                     .Add(Restrictions.Eq("ProposalType", proposalType))
                                                                     .Add(Restrictions.Eq("ProposalStatus", proposalStatus))
                                                                     .List<TxListedValue>();

                        // A match means a proposal with the same label, attribute id, attribute
                        // code, type and status already exists. The method returns before anything
                        // is saved, so no row is written.
                        if (listListedValue != null && listListedValue.Count > 0)
                        {
                            return "Data already exists";
                        }

                        // The key is a new GUID string, so ids are never reused. The two attribute
                        // fields start as null and remain null unless the lookups below find a
                        // matching row.
                        TxListedValue listedValue = new TxListedValue();
                        listedValue.Id = Guid.NewGuid().ToString();
                        listedValue.AttributeId = null;
                        listedValue.AttributeCode = null;
                        listedValue.Label = label;
                        listedValue.Definition = definition;
                        listedValue.DefsrcDate = defsrcDate;
                        listedValue.DefsrcDateType = defsrcDateType;
                        listedValue.DefsrcEdition = defsrcEdition;
                        listedValue.DefsrcOrganisationName = defsrcOrganisationName;
                        listedValue.DefsrcRole = defsrcRole;
                        listedValue.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                        listedValue.ProposalType = proposalType;
                        listedValue.ProposalStatus = proposalStatus;
                        // Local server time is used, not UTC.
                        listedValue.ProposalDate = DateTime.Now;
                        listedValue.IdUser = idUser;

                        // Arguments that are null or empty are skipped. A non-empty id is kept
                        // only when a TxCategory with that id exists, so a mistyped id leaves
                        // CategoryId unset instead of failing. UniqueResult throws if more than
                        // one row matches; the catch block then rolls back and returns the
                        // message.
                        if (categoryId != null && !categoryId.Equals(string.Empty))
                        {
                            TxCategory category = scope.Session.CreateCriteria<TxCategory>()
                                .Add(Restrictions.Eq("Id", categoryId))
                                .UniqueResult<TxCategory>();

                            if (category != null)
                            {
                                listedValue.CategoryId = category.Id;
                            }
                        }

                        // The category, subcategory and feature codes are all checked against
                        // FcFeatureType by Id, and that same id is stored.
                        if (categoryCode != null && !categoryCode.Equals(string.Empty))
                        {
                            FcFeatureType featureType = scope.Session.CreateCriteria<FcFeatureType>()
                                 .Add(Restrictions.Eq("Id", categoryCode))
                                 .UniqueResult<FcFeatureType>();

                            if (featureType != null)
                            {
                                listedValue.CategoryCode = featureType.Id;
                            }
                        }

                        if (subCategoryId != null && !subCategoryId.Equals(string.Empty))
                        {
                            TxSubCategory subCategory = scope.Session.CreateCriteria<TxSubCategory>()
                                .Add(Restrictions.Eq("Id", subCategoryId))
                                .UniqueResult<TxSubCategory>();

                            if (subCategory != null)
                            {
                                listedValue.SubCategoryId = subCategory.Id;
                            }
                        }

                        if (subCategoryCode != null && !subCategoryCode.Equals(string.Empty))
                        {
                            FcFeatureType featureType = scope.Session.CreateCriteria<FcFeatureType>()
                                 .Add(Restrictions.Eq("Id", subCategoryCode))
                                 .UniqueResult<FcFeatureType>();

                            if (featureType != null)
                            {
                                listedValue.SubCategoryCode = featureType.Id;
                            }
                        }

                        // Checked against TxFeature by Id, in the same way as the category and
                        // subcategory ids above.
                        if (featureId != null && !featureId.Equals(string.Empty))
                        {
                            TxFeature feature = scope.Session.CreateCriteria<TxFeature>()
                                .Add(Restrictions.Eq("Id", featureId))
                                .UniqueResult<TxFeature>();

                            if (feature != null)
                            {
                                listedValue.FeatureId = feature.Id;
                            }
                        }

                        if (featureCode != null && !featureCode.Equals(string.Empty))
                        {
                            FcFeatureType featureType = scope.Session.CreateCriteria<FcFeatureType>()
                                 .Add(Restrictions.Eq("Id", featureCode))
                                 .UniqueResult<FcFeatureType>();

                            if (featureType != null)
                            {
                                listedValue.FeatureCode = featureType.Id;
                            }
                        }

                        // Checked against TxAttribute by Id. If nothing matches, AttributeId stays
                        // null because of the reset above.
                        if (attributeId != null && !attributeId.Equals(string.Empty))
                        {
                            TxAttribute attribute = scope.Session.CreateCriteria<TxAttribute>()
                                .Add(Restrictions.Eq("Id", attributeId))
                                .UniqueResult<TxAttribute>();

                            if (attribute != null)
                            {
                                listedValue.AttributeId = attribute.Id;
                            }
                        }

                        // Unlike the other codes, attributeCode is matched on
                        // FcPropertyType.MemberName. What gets stored is that property type's Id,
                        // not the code passed in. Worked example: an attributeCode equal to the
                        // MemberName of the property type with id "p1" stores "p1".
                        if (attributeCode != null && !attributeCode.Equals(string.Empty))
                        {
                            FcPropertyType propertyType = scope.Session.CreateCriteria<FcPropertyType>()
                                .Add(Restrictions.Eq("MemberName", attributeCode))
                                .UniqueResult<FcPropertyType>();

                            if (propertyType != null)
                            {
                                listedValue.AttributeCode = propertyType.Id;
                            }
                        }

                        // Save only queues the insert. With FlushMode.Commit, the SQL runs inside
                        // Commit, so database errors surface there and are caught below.
                        session.Save(listedValue);

                        transaction.Commit();

                        return string.Empty;
                    }
                    catch (Exception ex)
                    {
                        // Every failure, whether from a lookup, a non-unique result or the commit,
                        // is rolled back and turned into its message, so callers must check the
                        // returned string instead of catching exceptions.
                        transaction.Rollback();

                        return ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites an existing proposal found by listedValueId, returning "Data not found", an
        /// empty string, or an exception message. It uses the same reference lookups as
        /// ProposalListedValueCreate but without the duplicate check.
        /// </summary>
        public string ProposalListedValueUpdate(string listedValueId, string categoryId, string categoryCode, string subCategoryId, string subCategoryCode, string featureId, string featureCode, string attributeId, string attributeCode, string label, string definition, string defsrcDate, string defsrcDateType, string defsrcEdition, string defsrcOrganisationName, string defsrcRole, string defsrcOtherCitationDetails, int proposalType, int proposalStatus, string idUser)
        {
            using (SessionScope scope = new SessionScope(FlushMode.Commit, SessionBehaviour.Transactional))
            {
                ISession session = scope.Session;
                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxListedValue listedValue = scope.Session.CreateCriteria<TxListedValue>()
                                                                     .Add(Restrictions.Eq("Id", listedValueId))
                                                                     .UniqueResult<TxListedValue>();

                        // Rolls back explicitly before returning so the transaction is not left
                        // open when no row matches.
                        if (listedValue == null)
                        {
                            transaction.Rollback();

                            return "Data not found";
                        }

                        // Only the attribute fields are cleared before the lookups. The category,
                        // subcategory and feature fields keep their stored values when the
                        // argument is empty or unmatched, while the attribute fields become null
                        // unless a match is found.
                        listedValue.AttributeId = null;
                        listedValue.AttributeCode = null;
                        listedValue.Label = label;
                        listedValue.Definition = definition;
                        listedValue.DefsrcDate = defsrcDate;
                        listedValue.DefsrcDateType = defsrcDateType;
                        listedValue.DefsrcEdition = defsrcEdition;
                        listedValue.DefsrcOrganisationName = defsrcOrganisationName;
                        listedValue.DefsrcRole = defsrcRole;
                        listedValue.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                        listedValue.ProposalType = proposalType;
                        listedValue.ProposalStatus = proposalStatus;
                        // Each update stamps the proposal with the current local time and the
                        // given user, replacing the original values.
                        listedValue.ProposalDate = DateTime.Now;
                        listedValue.IdUser = idUser;

                        if (categoryId != null && !categoryId.Equals(string.Empty))
                        {
                            TxCategory category = scope.Session.CreateCriteria<TxCategory>()
                                .Add(Restrictions.Eq("Id", categoryId))
                                .UniqueResult<TxCategory>();

                            if (category != null)
                            {
                                listedValue.CategoryId = category.Id;
                            }
                        }

                        if (categoryCode != null && !categoryCode.Equals(string.Empty))
                        {
                            FcFeatureType featureType = scope.Session.CreateCriteria<FcFeatureType>()
                                 .Add(Restrictions.Eq("Id", categoryCode))
                                 .UniqueResult<FcFeatureType>();

                            if (featureType != null)
                            {
                                listedValue.CategoryCode = featureType.Id;
                            }
                        }

                        if (subCategoryId != null && !subCategoryId.Equals(string.Empty))
                        {
                            TxSubCategory subCategory = scope.Session.CreateCriteria<TxSubCategory>()
                                .Add(Restrictions.Eq("Id", subCategoryId))
                                .UniqueResult<TxSubCategory>();

                            if (subCategory != null)
                            {
                                listedValue.SubCategoryId = subCategory.Id;
                            }
                        }

                        if (subCategoryCode != null && !subCategoryCode.Equals(string.Empty))
                        {
                            FcFeatureType featureType = scope.Session.CreateCriteria<FcFeatureType>()
                                 .Add(Restrictions.Eq("Id", subCategoryCode))
                                 .UniqueResult<FcFeatureType>();

                            if (featureType != null)
                            {
                                listedValue.SubCategoryCode = featureType.Id;
                            }
                        }

                        if (featureId != null && !featureId.Equals(string.Empty))
                        {
                            TxFeature feature = scope.Session.CreateCriteria<TxFeature>()
                                .Add(Restrictions.Eq("Id", featureId))
                                .UniqueResult<TxFeature>();

                            if (feature != null)
                            {
                                listedValue.FeatureId = feature.Id;
                            }
                        }

                        if (featureCode != null && !featureCode.Equals(string.Empty))
                        {
                            FcFeatureType featureType = scope.Session.CreateCriteria<FcFeatureType>()
                                 .Add(Restrictions.Eq("Id", featureCode))
                                 .UniqueResult<FcFeatureType>();

                            if (featureType != null)
                            {
                                listedValue.FeatureCode = featureType.Id;
                            }
                        }

                        if (attributeId != null && !attributeId.Equals(string.Empty))
                        {
                            TxAttribute attribute = scope.Session.CreateCriteria<TxAttribute>()
                                .Add(Restrictions.Eq("Id", attributeId))
                                .UniqueResult<TxAttribute>();

                            if (attribute != null)
                            {
                                listedValue.AttributeId = attribute.Id;
                            }
                        }

                        if (attributeCode != null && !attributeCode.Equals(string.Empty))
                        {
                            FcPropertyType propertyType = scope.Session.CreateCriteria<FcPropertyType>()
                                .Add(Restrictions.Eq("MemberName", attributeCode))
                                .UniqueResult<FcPropertyType>();

                            if (propertyType != null)
                            {
                                listedValue.AttributeCode = propertyType.Id;
                            }
                        }

                        // The entity was loaded in this session, so its changes would be flushed
                        // at commit anyway. SaveOrUpdate keeps the call explicit.
                        session.SaveOrUpdate(listedValue);

                        transaction.Commit();

                        return string.Empty;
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
        /// Removes the proposal row with the given id, returning "Data not found", an empty string,
        /// or an exception message after a rollback.
        /// </summary>
        public string ProposalListedValueDelete(string listedValueId)
        {
            using (SessionScope scope = new SessionScope(FlushMode.Commit, SessionBehaviour.Transactional))
            {
                ISession session = scope.Session;
                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxListedValue listedValue = scope.Session.CreateCriteria<TxListedValue>()
                                                                     .Add(Restrictions.Eq("Id", listedValueId))
                                                                     .UniqueResult<TxListedValue>();

                        if (listedValue == null)
                        {
                            transaction.Rollback();

                            return "Data not found";
                        }

                        // The row is deleted when Commit flushes the session, so a constraint
                        // failure shows up as the returned exception message.
                        session.Delete(listedValue);

                        transaction.Commit();

                        return string.Empty;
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
        /// Sets the status of one proposal to the fixed code 512 and leaves every other field,
        /// including ProposalDate and IdUser, unchanged. It returns "Data not found" when the id
        /// matches no row.
        /// </summary>
        public string ProposalListedValueValidation(string listedValueId)
        {
            using (SessionScope scope = new SessionScope(FlushMode.Commit, SessionBehaviour.Transactional))
            {
                ISession session = scope.Session;
                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxListedValue listedValue = scope.Session.CreateCriteria<TxListedValue>()
                                                                     .Add(Restrictions.Eq("Id", listedValueId))
                                                                     .UniqueResult<TxListedValue>();

                        if (listedValue == null)
                        {
                            transaction.Rollback();

                            return "Data not found";
                        }

                        listedValue.ProposalStatus = 512;

                        session.SaveOrUpdate(listedValue);

                        transaction.Commit();

                        return string.Empty;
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
        /// Counts institution types with the same filter rules as InstitutionTypeRetrieve, so the
        /// total matches the paged list. If the filters change in one method, they must change in
        /// the other.
        /// </summary>
        public int InstitutionTypeRetrieveRecordCount(string idInstitutionType, string searchField, string searchValue)
        {
            int recordCount = 0;

            using (SessionScope scope = new SessionScope(FlushMode.Never, SessionBehaviour.Transactional))
            {
                ICriteria criteria = scope.Session.CreateCriteria<TrInstitutionType>();

                // A search needs both a field and a value. When a search is present it takes
                // precedence, and idInstitutionType is then ignored.
                if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                {
                    // Worked example: searchValue "bank" becomes the pattern "%bank%", matched
                    // case-insensitively anywhere in the value. searchField is resolved as a
                    // property name of TrInstitutionType, so it must name a mapped property or the
                    // query throws; nothing here catches that exception.
                    criteria.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (idInstitutionType != null && !idInstitutionType.Equals(string.Empty))
                    {
                        criteria.Add(Restrictions.Eq("Id", idInstitutionType));
                    }
                }

                // The row-count projection makes the database return a single number instead of
                // loading the entities.
                recordCount = criteria.SetProjection(Projections.RowCount()).UniqueResult<int>();
            }

            return recordCount;
        }

        /// <summary>
        /// Returns institution types as InstitutionTypeModel, optionally filtered and paged,
        /// ordered by Id. Pages are numbered from 1, and a zero or negative page or page size
        /// returns every match.
        /// </summary>
        public IList<InstitutionTypeModel> InstitutionTypeRetrieve(string idInstitutionType, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (SessionScope scope = new SessionScope(FlushMode.Never, SessionBehaviour.Transactional))
            {
                // The aliases must equal InstitutionTypeModel property names, because AliasToBean
                // assigns by alias. The entity's Id is exposed as IdInstitutionType.
                ProjectionList projections =
                    Projections.ProjectionList()
                        .Add(Projections.Property("Id"), "IdInstitutionType")
                        .Add(Projections.Property("Description"), "Description");

                ICriteria criteria = scope.Session.CreateCriteria<TrInstitutionType>();
                // Ids are GUID strings, so this gives a fixed but not meaningful order. It keeps
                // the pages stable between calls.
                criteria.AddOrder(Order.Asc("Id"));

                if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                {
                    criteria.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (idInstitutionType != null && !idInstitutionType.Equals(string.Empty))
                    {
                        criteria.Add(Restrictions.Eq("Id", idInstitutionType));
                    }
                }


                if (currentPage > 0 && recordPerPage > 0)
                {
                    // Worked example: page 2 with 10 records per page starts at row 10 and returns
                    // at most 10 rows.
                    criteria.SetFirstResult((currentPage - 1) * recordPerPage)
                        .SetMaxResults(recordPerPage);
                }

                IList<InstitutionTypeModel> listInstitutionType = criteria.SetProjection(projections).SetResultTransformer(Transformers.AliasToBean<InstitutionTypeModel>()).List<InstitutionTypeModel>();

                return listInstitutionType;
            }
        }

        /// <summary>
        /// Adds an institution type unless one with exactly the same description exists. It returns
        /// an empty string on success, "Data already exists" on a duplicate, or an exception
        /// message after a rollback.
        /// </summary>
        public string InstitutionTypeCreate(string description)
        {
            // Unlike the other writers, this uses the scope's default constructor, so flush mode
            // and session behaviour are whatever SessionScope uses by default.
            using (SessionScope scope = new SessionScope())
            {
                ISession session = scope.Session;
                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        // The detached criteria is bound to this session so the lookup runs inside
                        // the open transaction. UniqueResult throws if several rows share the
                        // description, and that case is reported through the catch block.
                        TrInstitutionType institutionType = DetachedCriteria.For<TrInstitutionType>()
                                                .Add(Restrictions.Eq("Description", description))
                                                .GetExecutableCriteria(session)
                                                .UniqueResult<TrInstitutionType>();

                        if (institutionType == null)
                        {
                            institutionType = new TrInstitutionType();
                            // As with proposals, the key is a new GUID string and is not taken
                            // from the description.
                            institutionType.Id = Guid.NewGuid().ToString();
                            institutionType.Description = description;

                            session.Save(institutionType);

                            transaction.Commit();

                            return string.Empty;
                        }
                        else
                        {
                            // Returns without calling Commit or Rollback; nothing has been saved
                            // at this point, and the transaction ends when its using block
                            // disposes it.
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
    }
}
