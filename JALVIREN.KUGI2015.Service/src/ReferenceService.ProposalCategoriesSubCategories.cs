/*
 * Lists, counts, creates, edits, deletes and approves category and sub-category proposal rows
 * through NHibernate. A listing runs in three steps. A Query method builds native SQL from a fixed
 * select with left joins to the feature catalogue, user and institution tables, then adds at most
 * one where clause. A Parameter method binds the one named parameter that clause uses. A Mapping
 * method declares scalar types so AliasToBean can fill the model by column alias. The builder and
 * the binder must choose the same branch, so both use IsProposalSearchRequested and the same
 * null-or-empty checks in the same order. Each write opens its own SessionScope and transaction
 * and returns an empty string on success, otherwise a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq.Expressions;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using NHibernate.Util;
using JALVIREN.KUGI2015.Domain;
using JALVIREN.KUGI2015.Domain.Mapping;
using JALVIREN.KUGI2015.Model.Mapping;

namespace JALVIREN.KUGI2015.Service
{
    public partial class ReferenceService : IReferenceService
    {
        /// <summary>
        /// Decides whether the free-text search branch replaces the id filters. The field name is
        /// put into the SQL text as written, so it must match an identifier pattern: a letter or
        /// underscore, then letters, digits, underscores or dots. For example "a.typename" passes,
        /// while "a.typename desc" fails because of the space.
        /// </summary>
        private static bool IsProposalSearchRequested(string searchField, string searchValue)
        {
            // Both strings must be non-null and non-empty. A valid field with an empty value
            // returns false, so the query falls back to id filtering instead of running a LIKE
            // against "%%".
            return searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty
                   && Regex.IsMatch(searchField, "^[A-Za-z_][A-Za-z0-9_.]*$");
        }

        /// <summary>
        /// Each fragment ends with a space because the fragments are joined with no separator. The
        /// method returns the StringBuilder rather than a string so ProposalCategoryRetrieve can
        /// add limit and offset after the order by.
        /// </summary>
        private StringBuilder ProposalCategoryRetrieveQuery(string categoryId, string searchField, string searchValue)
        {
            StringBuilder query = new StringBuilder();

            // Kept apart from the main builder so at most one where clause is placed between the
            // joins and the order by.
            StringBuilder whereclause = new StringBuilder();

            query.Append("select ");
            query.Append("a.category_id as CategoryId, ");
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
            // Turns proposal_type codes 1 to 4 into fixed text labels, and any other code into
            // null. Every branch, null included, is cast to the same varchar type, so the alias
            // maps as one String column.
            query.Append("case when a.proposal_type = 1 then cast('Referensi' as character varying(50)) ");
            query.Append("     when a.proposal_type = 2 then cast('Usulan Baru' as character varying(50)) ");
            query.Append("     when a.proposal_type = 3 then cast('Usulan Perubahan' as character varying(50)) ");
            query.Append("     when a.proposal_type = 4 then cast('Usulan Penghapusan' as character varying(50)) ");
            query.Append("     else cast(null as character varying(50)) ");
            query.Append("end ProposalTypeDescription, ");
            query.Append("a.proposal_status as ProposalStatus, ");
            // Only statuses 1, 512 and 1024 get a label. Any other status gives a null
            // description, while ProposalStatus still carries the number.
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
            // The left joins keep every category row even when no catalogue name, user or
            // institution matches. Columns from the missing table then come back null.
            query.Append("from ");
            query.Append("iso.tx_category as a ");
            query.Append("left join iso.fc_featurecatalogue as d ");
            // a.name holds what ProposalCategoryCreate and ProposalCategoryUpdate store from
            // idFeatureCatalogue, so the catalogue is matched by that value.
            query.Append("on a.name = d.name ");
            query.Append("left join iso.tm_user as e ");
            query.Append("on a.id_user = e.id_user ");
            query.Append("left join iso.tm_institution as f ");
            query.Append("on e.id_institution = f.id_institution ");

            // Search takes precedence: when it applies, categoryId is ignored even if it is given.
            // With neither search nor categoryId, no where clause is added and every row is
            // returned.
            if (IsProposalSearchRequested(searchField, searchValue))
            {
                // The field must name a column the joined tables expose, such as a.typename or
                // e.fullname. The value itself is never put into the text; it is bound as
                // :searchValue.
                whereclause.Append("where " + searchField + " like :searchValue ");
            }
            else
            {
                if (categoryId != null && categoryId != string.Empty)
                {
                    whereclause.Append("where a.category_id = :categoryId ");
                }
            }

            // An empty builder appends nothing, which leaves the query unfiltered.
            query.Append(whereclause.ToString());

            // Gives paging a fixed order by proposal date, then type name. Rows with the same date
            // and type name have no defined order between them.
            query.Append("order by ");
            query.Append("a.proposal_date, ");
            query.Append("a.typename ");

            // The trailing space after "a.typename" lets the caller append "limit" directly.
            return query;
        }

        /// <summary>
        /// Must take the same branch as ProposalCategoryRetrieveQuery. NHibernate rejects a named
        /// parameter that is not in the SQL, and a placeholder left unbound fails at execution.
        /// </summary>
        private ISQLQuery ProposalCategoryRetrieveQueryParameter(ISQLQuery query, string categoryId, string searchField, string searchValue)
        {
            if (IsProposalSearchRequested(searchField, searchValue))
            {
                // Wraps the value for a contains match: "road" is bound as "%road%". Any % or _
                // inside searchValue keeps its LIKE wildcard meaning.
                query.SetString("searchValue", "%" + searchValue + "%");
            }
            else
            {
                if (categoryId != null && categoryId != string.Empty)
                {
                    query.SetString("categoryId", categoryId);
                }
            }

            return query;
        }

        /// <summary>
        /// Declares a type for every select alias. The names must match both the aliases in
        /// ProposalCategoryRetrieveQuery and the properties of ProposalCategoryModel, because
        /// AliasToBean sets properties by these names.
        /// </summary>
        private ISQLQuery ProposalCategoryRetrieveQueryMapping(ISQLQuery query)
        {
            query.AddScalar("CategoryId", NHibernateUtil.String);
            query.AddScalar("Name", NHibernateUtil.String);
            query.AddScalar("TypeName", NHibernateUtil.String);
            query.AddScalar("Definition", NHibernateUtil.String);
            // IsAbstract is read as a Boolean and ProposalDate as a DateTime, while DefsrcDate
            // stays a string as stored.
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
        /// Gets the total by loading every matching row with no limit and counting the list. It
        /// uses the same filters as ProposalCategoryRetrieve, so the total matches the rows across
        /// all its pages.
        /// </summary>
        public Int32 ProposalCategoryRetrieveRecordCount(string categoryId, string searchField, string searchValue)
        {
            // FlushMode.Never means this read-only session never writes changes back to the
            // database.
            using (SessionScope sessionscope = new SessionScope(FlushMode.Never))
            {
                ISQLQuery query = sessionscope.Session.CreateSQLQuery(this.ProposalCategoryRetrieveQuery(categoryId, searchField, searchValue).ToString());

                query = this.ProposalCategoryRetrieveQueryMapping(query);

                query = this.ProposalCategoryRetrieveQueryParameter(query, categoryId, searchField, searchValue);

                // The transformer builds one ProposalCategoryModel per row; only the count is
                // kept.
                IList<ProposalCategoryModel> resultlist = query.SetResultTransformer(Transformers.AliasToBean<ProposalCategoryModel>()).List<ProposalCategoryModel>();

                return resultlist.Count;
            }
        }

        /// <summary>
        /// currentPage starts at 1. For example, currentPage 3 with recordPerPage 10 becomes "limit
        /// 10 offset 20", which returns rows 21 to 30. If either value is zero or negative, no
        /// limit is added and all rows come back.
        /// </summary>
        public IList<ProposalCategoryModel> ProposalCategoryRetrieve(string categoryId, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (SessionScope sessionscope = new SessionScope(FlushMode.Never))
            {
                StringBuilder query = this.ProposalCategoryRetrieveQuery(categoryId, searchField, searchValue);

                if (currentPage > 0 && recordPerPage > 0)
                {
                    // Both values are ints, so the concatenation adds digits only. The clause must
                    // follow the order by, so it is appended last.
                    query.Append("limit " + recordPerPage + " offset " + ((currentPage - 1) * recordPerPage));
                }

                ISQLQuery sqlquery = sessionscope.Session.CreateSQLQuery(query.ToString());

                sqlquery = this.ProposalCategoryRetrieveQueryMapping(sqlquery);

                sqlquery = this.ProposalCategoryRetrieveQueryParameter(sqlquery, categoryId, searchField, searchValue);

                // The three-step setup is the same as ProposalCategoryRetrieveRecordCount's, so
                // counts and pages agree.
                IList<ProposalCategoryModel> resultlist = sqlquery.SetResultTransformer(Transformers.AliasToBean<ProposalCategoryModel>()).List<ProposalCategoryModel>();
   
                return resultlist;
            }
        }

        /// <summary>
        /// Inserts one category proposal. It returns "Data already exists" when the duplicate check
        /// matches, an empty string on success, or an exception message. idFeatureCatalogue is
        /// stored in Name, the column the listing joins to the catalogue.
        /// </summary>
        public string ProposalCategoryCreate(string typeName, string definition, bool? isAbstract, string aliases, string idFeatureCatalogue, string defsrcDate, string defsrcDateType, string defsrcEdition, string defsrcOrganisationName, string defsrcRole, string defsrcOtherCitationDetails, int proposalType, int proposalStatus, string idUser)
        {
            // Uses the default SessionScope flush mode because this method writes, unlike the
            // reads that pass FlushMode.Never.
            using (SessionScope sessionscope = new SessionScope())
            {
                ISession session = sessionscope.Session;

                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        // A new proposal is refused when a category row already has the same type
                        // name, proposal type and status.
                        IList<TxCategory> result = sessionscope.Session.CreateCriteria<TxCategory>().
                                                                        Add(Restrictions.Eq("TypeName", typeName)).
                                                                        Add(Restrictions.Eq("ProposalType", proposalType)).
                                                                        Add(Restrictions.Eq("ProposalStatus", proposalStatus)).
                                                                        List<TxCategory>();

                        // Any single match blocks the insert. Nothing has been written yet, and
                        // leaving the using block without Commit discards the open transaction.
                        if (result != null && result.Count > 0)
                        {
                            return "Data already exists";
                        }

                        TxCategory txCategory = new TxCategory();
                        // The key is a new GUID string. The method does not return it, so callers
                        // find the new row through the listing.
                        txCategory.Id = Guid.NewGuid().ToString();
                        txCategory.Name = idFeatureCatalogue;
                        txCategory.TypeName = typeName;
                        txCategory.Definition = definition;
                        txCategory.IsAbstract = isAbstract;
                        txCategory.Aliases = aliases;
                        txCategory.DefsrcDate = defsrcDate;
                        txCategory.DefsrcDateType = defsrcDateType;
                        txCategory.DefsrcEdition = defsrcEdition;
                        txCategory.DefsrcOrganisationName = defsrcOrganisationName;
                        txCategory.DefsrcRole = defsrcRole;
                        txCategory.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                        txCategory.ProposalType = proposalType;
                        txCategory.ProposalStatus = proposalStatus;
                        // Stamped with the server's local time; the listing sorts by this value
                        // first.
                        txCategory.ProposalDate = DateTime.Now;
                        txCategory.IdUser = idUser;

                        // Save queues the insert, and Commit flushes it. A database error raised
                        // at Commit is caught below.
                        session.Save(txCategory);

                        transaction.Commit();

                        return string.Empty;
                    }
                    catch (Exception e)
                    {
                        // Only the exception's Message reaches the caller; its type and stack are
                        // lost.
                        transaction.Rollback();

                        return e.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites every editable field with the arguments, so a null argument clears that
        /// column. ProposalDate is reset to now, which moves an edited row later in the listing
        /// order. Unlike create, it runs no duplicate check.
        /// </summary>
        public string ProposalCategoryUpdate(string categoryId, string typeName, string definition, bool? isAbstract, string aliases, string idFeatureCatalogue, string defsrcDate, string defsrcDateType, string defsrcEdition, string defsrcOrganisationName, string defsrcRole, string defsrcOtherCitationDetails, int proposalType, int proposalStatus, string idUser)
        {
            using (SessionScope sessionscope = new SessionScope())
            {
                ISession session = sessionscope.Session;

                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        // UniqueResult throws if more than one row matches; the catch turns that
                        // into a returned message.
                        TxCategory txCategory = sessionscope.Session.CreateCriteria<TxCategory>().
                                                                        Add(Restrictions.Eq("Id", categoryId)).
                                                                        UniqueResult<TxCategory>();

                        if (txCategory == null)
                        {
                            // Rolls back explicitly before returning "Data not found", so no
                            // transaction is left pending.
                            transaction.Rollback();

                            return "Data not found";
                        }

                        txCategory.Name = idFeatureCatalogue;
                        txCategory.TypeName = typeName;
                        txCategory.Definition = definition;
                        txCategory.IsAbstract = isAbstract;
                        txCategory.Aliases = aliases;
                        txCategory.DefsrcDate = defsrcDate;
                        txCategory.DefsrcDateType = defsrcDateType;
                        txCategory.DefsrcEdition = defsrcEdition;
                        txCategory.DefsrcOrganisationName = defsrcOrganisationName;
                        txCategory.DefsrcRole = defsrcRole;
                        txCategory.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                        txCategory.ProposalType = proposalType;
                        txCategory.ProposalStatus = proposalStatus;
                        txCategory.ProposalDate = DateTime.Now;
                        txCategory.IdUser = idUser;

                        // The entity was loaded in this session, so its changes are tracked, and
                        // Commit writes them.
                        session.SaveOrUpdate(txCategory);

                        transaction.Commit();

                        return string.Empty;
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();

                        return e.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Removes one category row by id and returns "Data not found" when the row is absent. A
        /// database error, such as a refused delete, comes back as the exception message.
        /// </summary>
        public string ProposalCategoryDelete(string categoryId)
        {
            using (SessionScope sessionscope = new SessionScope())
            {
                ISession session = sessionscope.Session;

                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxCategory txCategory = sessionscope.Session.CreateCriteria<TxCategory>().
                                                                        Add(Restrictions.Eq("Id", categoryId)).
                                                                        UniqueResult<TxCategory>();

                        if (txCategory == null)
                        {
                            transaction.Rollback();

                            return "Data not found";
                        }

                        // Delete only queues the removal; the database acts on it at Commit.
                        session.Delete(txCategory);

                        transaction.Commit();

                        return string.Empty;
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();

                        return e.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Marks a proposal as approved by setting its status to 512, the value the listing labels
        /// 'Pengesahan'. All other fields, including ProposalDate, stay unchanged. Any earlier
        /// status, 1024 included, is overwritten, and calling this twice leaves the status at 512.
        /// </summary>
        public string ProposalCategoryValidation(string categoryId)
        {
            using (SessionScope sessionscope = new SessionScope())
            {
                ISession session = sessionscope.Session;

                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        TxCategory txCategory = sessionscope.Session.CreateCriteria<TxCategory>().
                                                                        Add(Restrictions.Eq("Id", categoryId)).
                                                                        UniqueResult<TxCategory>();

                        if (txCategory == null)
                        {
                            transaction.Rollback();

                            return "Data not found";
                        }

                        // This sets the number directly; no check is made on the current status.
                        txCategory.ProposalStatus = 512;

                        session.SaveOrUpdate(txCategory);

                        transaction.Commit();

                        return string.Empty;
                    }
                    catch (Exception e)
                    {
                        transaction.Rollback();

                        return e.Message;
                    }
                }
            }
        }

        /*
         * sub category
         */
        private StringBuilder ProposalSubCategoryRetrieveQuery(string subCategoryId, string categoryId, string categoryCode, string searchField, string searchValue)
        {
            // Same shape as the category query, but over tx_sub_category, and it also selects
            // sub_category_id, category_id and category_code. It returns the StringBuilder so
            // paging can be appended.
            StringBuilder query = new StringBuilder();

            StringBuilder whereclause = new StringBuilder();

            query.Append("select ");
            query.Append("a.sub_category_id as SubCategoryId, ");
            query.Append("a.category_id as CategoryId, ");
            query.Append("a.category_code as CategoryCode, ");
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
            query.Append("case when a.proposal_type = 1 then cast('Referensi' as character varying(50)) ");
            query.Append("     when a.proposal_type = 2 then cast('Usulan Baru' as character varying(50)) ");
            query.Append("     when a.proposal_type = 3 then cast('Usulan Perubahan' as character varying(50)) ");
            query.Append("     when a.proposal_type = 4 then cast('Usulan Penghapusan' as character varying(50)) ");
            query.Append("     else cast(null as character varying(50)) ");
            query.Append("end ProposalTypeDescription, ");
            query.Append("a.proposal_status as ProposalStatus, ");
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
            query.Append("iso.tx_sub_category as a ");
            // "left outer join" behaves the same as the "left join" used elsewhere in this query.
            query.Append("left outer join iso.fc_featurecatalogue as d ");
            query.Append("on a.name = d.name ");
            query.Append("left join iso.tm_user as e ");
            query.Append("on a.id_user = e.id_user ");
            query.Append("left join iso.tm_institution as f ");
            query.Append("on e.id_institution = f.id_institution ");

            // The filters are tried in order: search, then subCategoryId, then categoryId, then
            // categoryCode. Only the first one present is used. For example, with categoryId "X"
            // and categoryCode "Y", only category_id = :categoryId is emitted.
            if (IsProposalSearchRequested(searchField, searchValue))
            {
                whereclause.Append("where " + searchField + " like :searchValue ");
            }
            else
            {
                if (subCategoryId != null && subCategoryId != string.Empty)
                {
                    // These where columns are written without the a. prefix used in the select
                    // list.
                    whereclause.Append("where sub_category_id = :subCategoryId ");
                }
                else
                {
                    if (categoryId != null && categoryId != string.Empty)
                    {
                        whereclause.Append("where category_id = :categoryId ");
                    }
                    else
                    {
                        if (categoryCode != null && categoryCode != string.Empty)
                        {
                            whereclause.Append("where category_code = :categoryCode ");
                        }
                    }
                }
            }

            // With none of the four filters present, the clause is empty and all sub-category rows
            // are listed.
            query.Append(whereclause.ToString());

            query.Append("order by ");
            query.Append("a.proposal_date, ");
            query.Append("a.typename ");

            return query;
        }

        /// <summary>
        /// Must follow exactly the priority order of ProposalSubCategoryRetrieveQuery, so the
        /// single bound name matches the single placeholder in the SQL.
        /// </summary>
        private ISQLQuery ProposalSubCategoryRetrieveQueryParameter(ISQLQuery query, string subCategoryId, string categoryId, string categoryCode, string searchField, string searchValue)
        {
            if (IsProposalSearchRequested(searchField, searchValue))
            {
                // Contains match, as for categories: "road" is bound as "%road%".
                query.SetString("searchValue", "%" + searchValue + "%");
            }
            else
            {
                if (subCategoryId != null && subCategoryId != string.Empty)
                {
                    query.SetString("subCategoryId", subCategoryId);
                }
                else
                {
                    if (categoryId != null && categoryId != string.Empty)
                    {
                        query.SetString("categoryId", categoryId);
                    }
                    else
                    {
                        if (categoryCode != null && categoryCode != string.Empty)
                        {
                            query.SetString("categoryCode", categoryCode);
                        }
                    }
                }
            }

            return query;
        }

        /// <summary>
        /// Same mapping as for categories, plus SubCategoryId, CategoryId and CategoryCode. Every
        /// name must match a select alias and a ProposalSubCategoryModel property.
        /// </summary>
        private ISQLQuery ProposalSubCategoryRetrieveQueryMapping(ISQLQuery query)
        {
            query.AddScalar("SubCategoryId", NHibernateUtil.String);
            query.AddScalar("CategoryId", NHibernateUtil.String);
            query.AddScalar("CategoryCode", NHibernateUtil.String);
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
        /// Counts by listing every matching row with no paging and taking the list's length.
        /// </summary>
        public Int32 ProposalSubCategoryRetrieveRecordCount(string subCategoryId, string categoryId, string categoryCode, string searchField, string searchValue)
        {
            using (SessionScope sessionscope = new SessionScope(FlushMode.Never))
            {
                ISQLQuery query = sessionscope.Session.CreateSQLQuery(this.ProposalSubCategoryRetrieveQuery(subCategoryId, categoryId, categoryCode, searchField, searchValue).ToString());

                query = this.ProposalSubCategoryRetrieveQueryMapping(query);

                query = this.ProposalSubCategoryRetrieveQueryParameter(query, subCategoryId, categoryId, categoryCode, searchField, searchValue);

                IList<ProposalSubCategoryModel> resultlist = query.SetResultTransformer(Transformers.AliasToBean<ProposalSubCategoryModel>()).List<ProposalSubCategoryModel>();

                return resultlist.Count;
            }
        }

        /// <summary>
        /// Paging works as it does for categories: page 2 at 25 per page appends "limit 25 offset
        /// 25". If either value is zero or negative, paging is skipped.
        /// </summary>
        public IList<ProposalSubCategoryModel> ProposalSubCategoryRetrieve(string subCategoryId, string categoryId, string categoryCode, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (SessionScope sessionscope = new SessionScope(FlushMode.Never))
            {
                StringBuilder query = this.ProposalSubCategoryRetrieveQuery(subCategoryId, categoryId, categoryCode, searchField, searchValue);

                if (currentPage > 0 && recordPerPage > 0)
                {
                    query.Append("limit " + recordPerPage + " offset " + ((currentPage - 1) * recordPerPage));
                }

                ISQLQuery sqlquery = sessionscope.Session.CreateSQLQuery(query.ToString());

                sqlquery = this.ProposalSubCategoryRetrieveQueryMapping(sqlquery);

                sqlquery = this.ProposalSubCategoryRetrieveQueryParameter(sqlquery, subCategoryId, categoryId, categoryCode, searchField, searchValue);

                IList<ProposalSubCategoryModel> resultlist = sqlquery.SetResultTransformer(Transformers.AliasToBean<ProposalSubCategoryModel>()).List<ProposalSubCategoryModel>();
   
                return resultlist;
            }
        }

        /// <summary>
        /// Inserts a sub-category proposal with the same return convention as
        /// ProposalCategoryCreate. The two link columns are filled only after the referenced rows
        /// are confirmed to exist.
        /// </summary>
        public string ProposalSubCategoryCreate(string categoryId, string categoryCode, string typeName, string definition, bool? isAbstract, string aliases, string idFeatureCatalogue, string defsrcDate, string defsrcDateType, string defsrcEdition, string defsrcOrganisationName, string defsrcRole, string defsrcOtherCitationDetails, int proposalType, int proposalStatus, string idUser)
        {
            using (SessionScope sessionscope = new SessionScope())
            {
                ISession session = sessionscope.Session;

                using (ITransaction transaction = session.BeginTransaction())
                {
                    try
                    {
                        // The duplicate rule is the same as for categories: a sub-category row
                        // with the same type name, proposal type and status blocks the insert.
                        IList<TxSubCategory> result = sessionscope.Session.CreateCriteria<TxSubCategory>().
                                                                        Add(Restrictions.Eq("TypeName", typeName)).
                                                                        Add(Restrictions.Eq("ProposalType", proposalType)).
                                                                        Add(Restrictions.Eq("ProposalStatus", proposalStatus)).
                                                                        List<TxSubCategory>();

                        if (result != null && result.Count > 0)
                        {
                            return "Data already exists";
                        }

                        TxSubCategory txSubCategory = new TxSubCategory();
                        txSubCategory.Id = Guid.NewGuid().ToString();
                        // Both links start as null and stay null when the id is empty or not
                        // found. No error is reported in that case.
                        txSubCategory.CategoryId = null;
                        txSubCategory.CategoryCode = null;
                        txSubCategory.Name = idFeatureCatalogue;
                        txSubCategory.TypeName = typeName;
                        txSubCategory.Definition = definition;
                        txSubCategory.IsAbstract = isAbstract;
                        txSubCategory.Aliases = aliases;
                        txSubCategory.DefsrcDate = defsrcDate;
                        txSubCategory.DefsrcDateType = defsrcDateType;
                        txSubCategory.DefsrcEdition = defsrcEdition;
                        txSubCategory.DefsrcOrganisationName = defsrcOrganisationName;
                        txSubCategory.DefsrcRole = defsrcRole;
                        txSubCategory.DefsrcOtherCitationDetails = defsrcOtherCitationDetails;
                        txSubCategory.ProposalType = proposalType;
                        txSubCategory.ProposalStatus = proposalStatus;
                        txSubCategory.ProposalDate = DateTime.Now;
                        txSubCategory.IdUser = idUser;

                        // categoryId is accepted only if a TxCategory with that Id exists. The
                        // stored value is then the loaded entity's Id.
                        if (categoryId != null && !categoryId.Equals(string.Empty))
                        {
                            TxCategory category = sessionscope.Session.CreateCriteria<TxCategory>().
                                                                        Add(Restrictions.Eq("Id", categoryId)).
                                                                        UniqueResult<TxCategory>();

                            if (category != null)
                            {
                                txSubCategory.CategoryId = category.Id;
                            }
                        }

                        // categoryCode is looked up as the Id of an FcFeatureType, not of a
                        // category, so CategoryCode stores a feature type id.
                        if (categoryCode != null && !categoryCode.Equals(string.Empty))
                        {
                            FcFeatureType featureType = sessionscope.Session.CreateCriteria<FcFeatureType>().
                                                                        Add(Restrictions.Eq("Id", categoryCode)).
                                                                        UniqueResult<FcFeatureType>();

                            if (featureType != null)
                            {
                                txSubCategory.CategoryCode = featureType.Id;
                            }
                        }

                        // Both lookups and the insert run in the same transaction, so a failure at
                        // any step rolls back all of them.
                        session.Save(txSubCategory);

                        transaction.Commit();

                        return string.Empty;
                    }
                    catch (Exception e)
                    {
                        // Any exception, including one from the lookups, rolls back and comes back
                        // as its message.
                        transaction.Rollback();

                        return e.Message;
                    }
                }
            }
        }
    }
}
