/*
 * Manages proposal records for sub-categories (TxSubCategory) and features (TxFeature) through
 * NHibernate. Each write method opens its own session scope and transaction, loads the target by
 * Id, changes or deletes it, and commits. It returns an empty string on success, or a message when
 * the row is missing or an exception is caught. Category and sub-category links are stored only
 * when a lookup by Id finds the referenced row, so empty or unknown codes leave the link unset.
 * Feature retrieval builds one raw SQL text that the count and paged list methods share, binds the
 * same single filter parameter and maps the aliased columns onto ProposalFeatureModel.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using JALVIREN.KUGI2015.Model.Extension;
using JALVIREN.KUGI2015.Model.Mapping;
using Infrastructure.Data.NHibernate;
using JALVIREN.KUGI2015.Domain.Mapping;
using JALVIREN.KUGI2015.Domain;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;

namespace JALVIREN.KUGI2015.Service
{
    public partial class ReferenceService : IReferenceService
    {
        #region ProposalSubCategory (TxSubCategory)

        #region Update

        /// <summary>
        /// Overwrites every editable field of an existing sub-category proposal. Returns an empty
        /// string on success, "Data not found" when no row has the given Id, or the exception
        /// message after rolling back. Both category links are cleared first and then set only from
        /// rows that a lookup finds, so null, an empty string or an unknown Id leaves that link
        /// null. The Name column receives idFeatureCatalogue, not typeName.
        /// </summary>
        public string ProposalSubCategoryUpdate(
            string subCategoryId, 
            string categoryId, 
            string categoryCode, 
            string typeName, 
            string definition, 
            Nullable<bool> isAbstract, 
            string aliases, 
            string idFeatureCatalogue, 
            String defsrcDate,
            String defsrcDateType,
            String defsrcEdition,
            String defsrcOrganisationName,
            String defsrcRole,
            String defsrcOtherCitationDetails,
            int proposalType, 
            int proposalStatus, 
            string idUser
        )
        {
            using (SessionScope scope = new SessionScope())
            {
                var session = scope.Session;
                // All lookups and the write share this one transaction, so a failure in any of
                // them rolls back the whole update.
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        // UniqueResult returns null when no row matches and throws when more than
                        // one does; a throw lands in the catch below and its message is returned.
                        TxSubCategory subCategory = scope.Session.CreateCriteria<TxSubCategory>()
                            .Add(Restrictions.Eq("Id", subCategoryId))
                            .UniqueResult<TxSubCategory>();

                        // The rollback ends the transaction explicitly before the early return
                        // instead of leaving it open until disposal.
                        if (subCategory == null)
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }

                        // Because both links are cleared before the lookups, the stored values
                        // never survive an update: each is rebuilt from this call's arguments
                        // alone.
                        subCategory.CategoryId = null;
                        subCategory.CategoryCode = null;
                        subCategory.Name = idFeatureCatalogue;
                        subCategory.TypeName = typeName;
                        subCategory.Definition = definition;
                        subCategory.IsAbstract = isAbstract;
                        subCategory.Aliases = aliases;
                        subCategory.DefsrcDate = defsrcDate;
                        subCategory.DefsrcDateType = defsrcDateType;
                        subCategory.DefsrcEdition = defsrcEdition;
                        subCategory.DefsrcOrganisationName = defsrcOrganisationName;
                        subCategory.DefsrcRole = defsrcRole;
                        subCategory.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                        subCategory.ProposalType = proposalType;
                        subCategory.ProposalStatus = proposalStatus;
                        // The proposal date is restamped with local server time on every update
                        // rather than kept from creation.
                        subCategory.ProposalDate = DateTime.Now;
                        subCategory.IdUser = idUser;

                        // Null and String.Empty both skip the lookup; any other string, including
                        // whitespace, is looked up like a normal Id.
                        if (categoryId != null && !categoryId.Equals(String.Empty))
                        {
                            TxCategory category = scope.Session.CreateCriteria<TxCategory>()
                                .Add(Restrictions.Eq("Id", categoryId))
                                .UniqueResult<TxCategory>();
                            if (category != null)
                            {
                                // The value is taken from the found row, so only Ids that exist in
                                // TxCategory are ever stored here.
                                subCategory.CategoryId = category.Id;
                            }
                        }

                        // The category code is checked against FcFeatureType rather than
                        // TxCategory, so a code is kept only if a feature type with that Id
                        // exists.
                        if (categoryCode != null && !categoryCode.Equals(String.Empty))
                        {
                            FcFeatureType category = scope.Session.CreateCriteria<FcFeatureType>()
                                .Add(Restrictions.Eq("Id", categoryCode))
                                .UniqueResult<FcFeatureType>();
                            if (category != null)
                            {
                                subCategory.CategoryCode = category.Id;
                            }
                        }

                        // The entity was loaded in this session, so SaveOrUpdate treats it as an
                        // update; the changed fields are written when Commit flushes.
                        session.SaveOrUpdate(subCategory);
                        transaction.Commit();
                        return string.Empty;
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the lookups, the save or the commit becomes the
                        // return value instead of being rethrown, so callers must check the
                        // returned string.
                        transaction.Rollback();
                        return ex.Message;
                    }
                }
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes the sub-category proposal with the given Id. Returns an empty string after a
        /// commit, "Data not found" if no row matches, or the exception message after a rollback.
        /// </summary>
        public string ProposalSubCategoryDelete(string subCategoryId)
        {
            using (SessionScope scope = new SessionScope())
            {
                var session = scope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxSubCategory subCategory = scope.Session.CreateCriteria<TxSubCategory>()
                            .Add(Restrictions.Eq("Id", subCategoryId))
                            .UniqueResult<TxSubCategory>();

                        if (subCategory == null)
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }

                        // Delete only schedules the removal; the statement reaches the database
                        // when Commit flushes, so database errors surface from Commit and are
                        // caught below.
                        session.Delete(subCategory);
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

        #endregion

        #region Validation

        /// <summary>
        /// Marks a sub-category proposal as validated by setting its status to 512 and committing.
        /// Nothing else on the row changes, including its proposal date. The results are the same
        /// empty string, "Data not found" or exception message as the update and delete methods
        /// return.
        /// </summary>
        public string ProposalSubCategoryValidation(string subCategoryId)
        {
            using (SessionScope scope = new SessionScope())
            {
                var session = scope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxSubCategory subCategory = scope.Session.CreateCriteria<TxSubCategory>()
                            .Add(Restrictions.Eq("Id", subCategoryId))
                            .UniqueResult<TxSubCategory>();
                        if (subCategory == null)
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }

                        // 512 is the status that the feature retrieval query labels 'Pengesahan';
                        // the only other statuses labelled there are 1 and 1024.
                        subCategory.ProposalStatus = 512;
                        session.SaveOrUpdate(subCategory);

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

        #endregion

        #endregion

        #region ProposalFeature (TxFeature)

        #region Retrieve

        /// <summary>
        /// Decides whether the free-text search applies. Both strings must be non-null and
        /// non-empty, and the field must start with a letter or underscore followed only by
        /// letters, digits, underscores or dots. For example, "a.typename" and "definition" pass,
        /// while "1name", "type name" or "name;" fail, and the caller falls back to the Id filters.
        /// The check matters because the field name is written into the SQL text, while the value
        /// is bound as a parameter.
        /// </summary>
        private static bool IsValidSearch(string searchField, string searchValue)
        {
            return searchField != null && searchField != String.Empty && searchValue != null && searchValue != String.Empty
                && Regex.IsMatch(searchField, @"^[A-Za-z_][A-Za-z0-9_.]*$");
        }

        /// <summary>
        /// Builds the shared SELECT text for feature proposals. Each feature is left-joined to its
        /// catalogue entry by name, to its user and to that user's institution, so features without
        /// matches still appear with null columns. At most one WHERE condition is added, chosen in
        /// this priority: a valid search, then featureId, then subCategoryId, then subCategoryCode;
        /// with none of them every feature is returned. The result is a StringBuilder so the caller
        /// can append a LIMIT clause after the ORDER BY.
        /// </summary>
        private StringBuilder ProposalFeatureRetrieveQuery(string featureId, string subCategoryId, string subCategoryCode, string searchField, string searchValue)
        {
            StringBuilder query = new StringBuilder();
            StringBuilder whereclause = new StringBuilder();
            // Each appended fragment ends in a space so the next one can follow directly without
            // keywords running together.
            query.Append("select ");
            // Every alias below must match a scalar registered in
            // ProposalFeatureRetrieveQueryMapping and a property of ProposalFeatureModel, because
            // the result transformer sets properties by alias name.
            query.Append("a.feature_id as FeatureId, ");
            query.Append("a.category_id as CategoryId, ");
            query.Append("a.category_code as CategoryCode, ");
            query.Append("a.sub_category_id as SubCategoryId, ");
            query.Append("a.sub_category_code as SubCategoryCode, ");
            // Name comes from the joined catalogue row, not from tx_feature, so it is null when no
            // catalogue entry has the feature's name.
            query.Append("d.name as Name, ");
            query.Append("a.typename as TypeName, ");
            query.Append("a.definition as Definition, ");
            query.Append("a.isabstract as IsAbstract, ");
            query.Append("a.aliases as Aliases, ");
            query.Append("a.defsrc_date as DefsrcDate, ");
            query.Append("a.defsrc_date_type as DefsrcDateType, ");
            query.Append("a.defsrc_edition as DefsrcEdition, ");
            query.Append("a.defsrc_organisation_name as DefsrcOrganisationName, ");
            query.Append("a.defsrc_role as DefsrcRole, ");
            query.Append("a.defsrc_other_citation_details as DefsrcOtherCitationDetails, ");
            query.Append("a.proposal_type as ProposalType, ");
            // Type codes 1 to 4 get fixed labels cast to varchar(50); any other code gives a null
            // description while ProposalType still holds the raw number.
            query.Append("case when a.proposal_type = 1 then cast('Referensi' as character varying(50)) ");
            query.Append("     when a.proposal_type = 2 then cast('Usulan Baru' as character varying(50)) ");
            query.Append("     when a.proposal_type = 3 then cast('Usulan Perubahan' as character varying(50)) ");
            query.Append("     when a.proposal_type = 4 then cast('Usulan Penghapusan' as character varying(50)) ");
            query.Append("     else cast(null as character varying(50)) ");
            query.Append("end ProposalTypeDescription, ");
            query.Append("a.proposal_status as ProposalStatus, ");
            // Only statuses 1, 512 and 1024 get a label; for example, a status of 2 gives a null
            // ProposalStatusDescription.
            query.Append("case when a.proposal_status = 1 then cast('Pendaftaran' as character varying(50)) ");
            query.Append("     when a.proposal_status = 512 then cast('Pengesahan' as character varying(50)) ");
            query.Append("     when a.proposal_status = 1024 then cast('Pembatalan' as character varying(50)) ");
            query.Append("     else cast(null as character varying(50)) ");
            query.Append("end ProposalStatusDescription, ");
            query.Append("a.proposal_date as ProposalDate, ");
            query.Append("a.id_user as IdUser, ");
            query.Append("e.fullname as UserFullname, ");
            query.Append("f.id_institution as IdInstitution, ");
            query.Append("f.name as InstitutionName, ");
            query.Append("e.other_institution as OtherInstitution ");
            query.Append("from ");
            query.Append("iso.tx_feature as a ");
            // If several catalogue rows share a feature's name, this left join returns that
            // feature once per matching row, and the record count includes each of those rows.
            query.Append("left join iso.fc_featurecatalogue as d ");
            query.Append("on a.name = d.name ");
            query.Append("left join iso.tm_user as e ");
            query.Append("on a.id_user = e.id_user ");
            query.Append("left join iso.tm_institution as f ");
            query.Append("on e.id_institution = f.id_institution ");
            // The search branch is checked first, so a valid search ignores featureId and the
            // other Id arguments entirely.
            if (IsValidSearch(searchField, searchValue))
            {
                // Only the field name is concatenated, after passing the identifier pattern; the
                // value goes through the :searchValue parameter, which the parameter method wraps
                // in % wildcards.
                whereclause.Append("where " + searchField + " like :searchValue ");
            }
            else
            {
                // These branches must stay in the same order as in
                // ProposalFeatureRetrieveQueryParameters, because each names a parameter that only
                // the matching branch there binds.
                if (featureId != null && featureId != String.Empty)
                {
                    whereclause.Append("where feature_id = :featureId ");
                }
                else if (subCategoryId != null && !subCategoryId.Equals(String.Empty))
                {
                    whereclause.Append("where sub_category_id = :subCategoryId ");
                }
                else if (subCategoryCode != null && !subCategoryCode.Equals(String.Empty))
                {
                    whereclause.Append("where sub_category_code = :subCategoryCode ");
                }
            }
            // The WHERE text is built separately and may be empty, in which case the ORDER BY
            // follows the joins directly.
            query.Append(whereclause.ToString());
            // Rows are ordered by proposal date and then type name; rows equal on both may come
            // back in any order between pages.
            query.Append("order by ");
            query.Append("a.proposal_date, ");
            query.Append("a.typename ");
            return query;
        }

        /// <summary>
        /// Binds the value for whichever single filter ProposalFeatureRetrieveQuery chose, using
        /// the same checks in the same order so the bound name matches the one in the SQL text. For
        /// a search of "road", the bound value is "%road%", so LIKE matches the text anywhere in
        /// the field. When no filter applies, nothing is bound and the query is returned unchanged.
        /// </summary>
        private ISQLQuery ProposalFeatureRetrieveQueryParameters(ISQLQuery query, string featureId, string subCategoryId, string subCategoryCode, string searchField, string searchValue)
        {
            if (IsValidSearch(searchField, searchValue))
            {
                query.SetString("searchValue", "%" + searchValue + "%");
            }
            else if (featureId != null && featureId != String.Empty)
            {
                query.SetString("featureId", featureId);
            }
            else if (subCategoryId != null && !subCategoryId.Equals(String.Empty))
            {
                query.SetString("subCategoryId", subCategoryId);
            }
            else if (subCategoryCode != null && !subCategoryCode.Equals(String.Empty))
            {
                query.SetString("subCategoryCode", subCategoryCode);
            }
            return query;
        }

        /// <summary>
        /// Registers a type for every alias in the SELECT so NHibernate reads each column as that
        /// type before AliasToBean copies it onto ProposalFeatureModel. IsAbstract is read as
        /// Boolean, the two proposal codes as Int32 and ProposalDate as DateTime; every other
        /// column is read as a string.
        /// </summary>
        private ISQLQuery ProposalFeatureRetrieveQueryMapping(ISQLQuery query)
        {
            query.AddScalar("FeatureId", NHibernateUtil.String);
            query.AddScalar("CategoryId", NHibernateUtil.String);
            query.AddScalar("CategoryCode", NHibernateUtil.String);
            query.AddScalar("SubCategoryId", NHibernateUtil.String);
            query.AddScalar("SubCategoryCode", NHibernateUtil.String);
            query.AddScalar("Name", NHibernateUtil.String);
            query.AddScalar("TypeName", NHibernateUtil.String);
            query.AddScalar("Definition", NHibernateUtil.String);
            query.AddScalar("IsAbstract", NHibernateUtil.Boolean);
            query.AddScalar("Aliases", NHibernateUtil.String);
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
        /// Counts the feature proposals that match the same filter as ProposalFeatureRetrieve. It
        /// runs the full query without paging and returns the size of the loaded list, which gives
        /// the total a pager needs. The scope is opened with FlushMode.Never because the method
        /// only reads.
        /// </summary>
        public int ProposalFeatureRetrieveRecordCount(string featureId, string subCategoryId, string subCategoryCode, string searchField, string searchValue)
        {
            using (SessionScope scope = new SessionScope(FlushMode.Never))
            {
                ISQLQuery query = scope.Session.CreateSQLQuery(ProposalFeatureRetrieveQuery(featureId, subCategoryId, subCategoryCode, searchField, searchValue).ToString());
                query = ProposalFeatureRetrieveQueryMapping(query);
                query = ProposalFeatureRetrieveQueryParameters(query, featureId, subCategoryId, subCategoryCode, searchField, searchValue);

                // Every matching row is loaded just to be counted; an empty result gives 0.
                IList<ProposalFeatureModel> list = query
                    .SetResultTransformer(Transformers.AliasToBean<ProposalFeatureModel>())
                    .List<ProposalFeatureModel>();
                return list.Count;
            }
        }

        /// <summary>
        /// Returns one page of feature proposals, using the shared query text, filter and column
        /// mapping. Paging is applied only when both currentPage and recordPerPage are positive;
        /// otherwise every matching row is returned. Page numbers start at 1.
        /// </summary>
        public IList<ProposalFeatureModel> ProposalFeatureRetrieve(string featureId, string subCategoryId, string subCategoryCode, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (SessionScope scope = new SessionScope(FlushMode.Never))
            {
                StringBuilder queryText = ProposalFeatureRetrieveQuery(featureId, subCategoryId, subCategoryCode, searchField, searchValue);
                if (currentPage > 0 && recordPerPage > 0)
                {
                    // The offset is (currentPage - 1) * recordPerPage, so page 3 with 20 per page
                    // appends "limit 20 offset 40" and returns rows 41 to 60 in ORDER BY sequence.
                    queryText.Append("limit " + recordPerPage + " offset " + ((currentPage - 1) * recordPerPage));
                }

                // The same mapping and parameter helpers as in the count method are applied before
                // List runs, so the page and the count see the same filtered rows.
                ISQLQuery query = scope.Session.CreateSQLQuery(queryText.ToString());
                query = ProposalFeatureRetrieveQueryMapping(query);
                query = ProposalFeatureRetrieveQueryParameters(query, featureId, subCategoryId, subCategoryCode, searchField, searchValue);

                IList<ProposalFeatureModel> list = query
                    .SetResultTransformer(Transformers.AliasToBean<ProposalFeatureModel>())
                    .List<ProposalFeatureModel>();
                return list;
            }
        }

        #endregion

        #region Create

        /// <summary>
        /// Creates a new feature proposal with a fresh GUID Id, unless the duplicate check below
        /// finds a match. Category and sub-category links are stored only when a lookup finds the
        /// referenced row, and the proposal date is the local time of creation. Returns an empty
        /// string on success, "Data already exists" on a duplicate, or the exception message after
        /// a rollback.
        /// </summary>
        public string ProposalFeatureCreate(
            string categoryId, 
            string categoryCode, 
            string subCategoryId, 
            string subCategoryCode, 
            string typeName, 
            string definition, 
            Nullable<bool> isAbstract, 
            string aliases, 
            string idFeatureCatalogue, 
            String defsrcDate,
            String defsrcDateType,
            String defsrcEdition,
            String defsrcOrganisationName,
            String defsrcRole,
            String defsrcOtherCitationDetails,
            int proposalType, 
            int proposalStatus, 
            string idUser
        )
        {
            using (SessionScope scope = new SessionScope())
            {
                var session = scope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        // The duplicate check matches on TypeName, ProposalType and ProposalStatus.
                        // An existing feature with the same three blocks the create.
                        IList<TxFeature> anyData = scope.Session.CreateCriteria<TxFeature>()
                            .Add(Restrictions.Eq("TypeName", typeName))
                            .Add(Restrictions.Eq("ProposalType", proposalType))
                            .Add(Restrictions.Eq("ProposalStatus", proposalStatus))
                            .List<TxFeature>();
                        // On a duplicate the method returns before Save and Commit are reached, so
                        // no row is written.
                        if (anyData != null && anyData.Count > 0)
                        {
                            return "Data already exists";
                        }

                        TxFeature feature = new TxFeature();
                        // The Id is the GUID in its default string form: 32 hex digits in five
                        // hyphen-separated groups, 36 characters in all.
                        feature.Id = Guid.NewGuid().ToString();
                        feature.SubCategoryId = null;
                        feature.SubCategoryCode = null;
                        feature.Name = idFeatureCatalogue;
                        feature.TypeName = typeName;
                        feature.Definition = definition;
                        feature.IsAbstract = isAbstract;
                        feature.Aliases = aliases;
                        feature.DefsrcDate = defsrcDate;
                        feature.DefsrcDateType = defsrcDateType;
                        feature.DefsrcEdition = defsrcEdition;
                        feature.DefsrcOrganisationName = defsrcOrganisationName;
                        feature.DefsrcRole = defsrcRole;
                        feature.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                        feature.ProposalType = proposalType;
                        feature.ProposalStatus = proposalStatus;
                        feature.ProposalDate = DateTime.Now;
                        feature.IdUser = idUser;

                        // Each of the four links below is checked on its own; categoryCode and
                        // subCategoryCode are both looked up in FcFeatureType, while the two Ids
                        // use their own tables.
                        if (categoryId != null && !categoryId.Equals(String.Empty))
                        {
                            TxCategory category = scope.Session.CreateCriteria<TxCategory>()
                                .Add(Restrictions.Eq("Id", categoryId))
                                .UniqueResult<TxCategory>();
                            if (category != null)
                            {
                                feature.CategoryId = category.Id;
                            }
                        }

                        if (categoryCode != null && !categoryCode.Equals(String.Empty))
                        {
                            FcFeatureType category = scope.Session.CreateCriteria<FcFeatureType>()
                                .Add(Restrictions.Eq("Id", categoryCode))
                                .UniqueResult<FcFeatureType>();
                            if (category != null)
                            {
                                feature.CategoryCode = category.Id;
                            }
                        }

                        // The sub-category must exist in TxSubCategory; an Id not found there
                        // leaves SubCategoryId null.
                        if (subCategoryId != null && !subCategoryId.Equals(String.Empty))
                        {
                            TxSubCategory subCategory = scope.Session.CreateCriteria<TxSubCategory>()
                                .Add(Restrictions.Eq("Id", subCategoryId))
                                .UniqueResult<TxSubCategory>();
                            if (subCategory != null)
                            {
                                feature.SubCategoryId = subCategory.Id;
                            }
                        }

                        if (subCategoryCode != null && !subCategoryCode.Equals(String.Empty))
                        {
                            FcFeatureType subCategory = scope.Session.CreateCriteria<FcFeatureType>()
                                .Add(Restrictions.Eq("Id", subCategoryCode))
                                .UniqueResult<FcFeatureType>();
                            if (subCategory != null)
                            {
                                feature.SubCategoryCode = subCategory.Id;
                            }
                        }

                        // Save is used because the entity is new; the insert reaches the database
                        // when Commit flushes.
                        session.Save(feature);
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

        #endregion

        #region Update

        /// <summary>
        /// Overwrites every editable field of an existing feature proposal, found by featureId.
        /// Unlike create, no duplicate check is made, so an update can give a feature the same type
        /// name, type and status as another one. Returns an empty string on success, "Data not
        /// found" when no row matches, or the exception message after a rollback.
        /// </summary>
        public string ProposalFeatureUpdate(
            string featureId,
            string categoryId, 
            string categoryCode, 
            string subCategoryId, 
            string subCategoryCode, 
            string typeName, 
            string definition,
            Nullable<bool> isAbstract,
            string aliases, 
            string idFeatureCatalogue, 
            String defsrcDate,
            String defsrcDateType,
            String defsrcEdition,
            String defsrcOrganisationName,
            String defsrcRole,
            String defsrcOtherCitationDetails,
            int proposalType, 
            int proposalStatus, 
            string idUser
        )
        {
            using (SessionScope scope = new SessionScope())
            {
                var session = scope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxFeature feature = scope.Session.CreateCriteria<TxFeature>()
                            .Add(Restrictions.Eq("Id", featureId))
                            .UniqueResult<TxFeature>();
                        if (feature == null)
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }

                        // Only the sub-category links are cleared here. CategoryId and
                        // CategoryCode keep their stored values unless a lookup below finds a
                        // matching row, so an empty categoryId does not remove an existing
                        // category link.
                        feature.SubCategoryId = null;
                        feature.SubCategoryCode = null;
                        feature.Name = idFeatureCatalogue;
                        feature.TypeName = typeName;
                        feature.Definition = definition;
                        feature.IsAbstract = isAbstract;
                        feature.Aliases = aliases;
                        feature.DefsrcDate = defsrcDate;
                        feature.DefsrcDateType = defsrcDateType;
                        feature.DefsrcEdition = defsrcEdition;
                        feature.DefsrcOrganisationName = defsrcOrganisationName;
                        feature.DefsrcRole = defsrcRole;
                        feature.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                        feature.ProposalType = proposalType;
                        feature.ProposalStatus = proposalStatus;
                        // The proposal date is restamped on every update, which moves the feature
                        // within the date-ordered retrieval results.
                        feature.ProposalDate = DateTime.Now;
                        feature.IdUser = idUser;

                        if (categoryId != null && !categoryId.Equals(String.Empty))
                        {
                            TxCategory category = scope.Session.CreateCriteria<TxCategory>()
                                .Add(Restrictions.Eq("Id", categoryId))
                                .UniqueResult<TxCategory>();
                            if (category != null)
                            {
                                feature.CategoryId = category.Id;
                            }
                        }

                        if (categoryCode != null && !categoryCode.Equals(String.Empty))
                        {
                            FcFeatureType category = scope.Session.CreateCriteria<FcFeatureType>()
                                .Add(Restrictions.Eq("Id", categoryCode))
                                .UniqueResult<FcFeatureType>();
                            if (category != null)
                            {
                                feature.CategoryCode = category.Id;
                            }
                        }

                        if (subCategoryId != null && !subCategoryId.Equals(String.Empty))
                        {
                            TxSubCategory subCategory = scope.Session.CreateCriteria<TxSubCategory>()
                                .Add(Restrictions.Eq("Id", subCategoryId))
                                .UniqueResult<TxSubCategory>();
                            if (subCategory != null)
                            {
                                feature.SubCategoryId = subCategory.Id;
                            }
                        }

                        if (subCategoryCode != null && !subCategoryCode.Equals(String.Empty))
                        {
                            FcFeatureType subCategory = scope.Session.CreateCriteria<FcFeatureType>()
                                .Add(Restrictions.Eq("Id", subCategoryCode))
                                .UniqueResult<FcFeatureType>();
                            if (subCategory != null)
                            {
                                feature.SubCategoryCode = subCategory.Id;
                            }
                        }

                        // Commit flushes the changes made to the loaded entity; SaveOrUpdate keeps
                        // it attached to this session.
                        session.SaveOrUpdate(feature);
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

        #endregion

        #region Delete

        /// <summary>
        /// Deletes the feature proposal with the given Id in one transaction. Returns an empty
        /// string after the commit, "Data not found" if no row matches, or the exception message
        /// after a rollback.
        /// </summary>
        public string ProposalFeatureDelete(string featureId)
        {
            using (SessionScope scope = new SessionScope())
            {
                var session = scope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxFeature feature = scope.Session.CreateCriteria<TxFeature>()
                            .Add(Restrictions.Eq("Id", featureId))
                            .UniqueResult<TxFeature>();
                        if (feature == null)
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }

                        // The delete is issued when Commit flushes, so a database error is raised
                        // by Commit and handled by the catch.
                        session.Delete(feature);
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

        #endregion

        #region Validation

        /// <summary>
        /// Marks a feature proposal as validated by setting its status to 512, which the retrieval
        /// query shows as 'Pengesahan'. Only the status changes; the proposal date and user stay as
        /// they were. Returns an empty string, "Data not found" or the exception message, like the
        /// other write methods.
        /// </summary>
        public string ProposalFeatureValidation(string featureId)
        {
            using (SessionScope scope = new SessionScope())
            {
                var session = scope.Session;
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxFeature feature = scope.Session.CreateCriteria<TxFeature>()
                            .Add(Restrictions.Eq("Id", featureId))
                            .UniqueResult<TxFeature>();
                        if (feature == null)
                        {
                            transaction.Rollback();
                            return "Data not found";
                        }

                        // Validating a feature whose status is already 512 writes the same value
                        // again and still returns success.
                        feature.ProposalStatus = 512;
                        session.SaveOrUpdate(feature);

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

        #endregion

        #endregion
    }
}
