/*
 * Reads the feature catalogue through NHibernate sessions and turns the mapped rows into flat view
 * models for attributes, listed values, a three-level category tree and text search.
 * AttributeRetrieve walks feature-to-attribute bindings and fills each result from the feature
 * attribute row, the definition source, two FeatureParentCode lookups and the output of
 * ListedValueRetrieve. KugiTreeRetrieve emits categories, subcategories and features as one list
 * in depth-first order, numbering them by position. The search methods do not touch the database:
 * they only assemble SQL text over the iso schema and return the builder to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JALVIREN.KUGI2015.Service
{
    public partial class ReferenceService: IReferenceService
    {
        #region Attribute
        /// <summary>
        /// Returns one AttributeModel per FcBinding row (a feature type paired with a property
        /// type), optionally filtered and paged. The categoryCode and subCategoryCode arguments are
        /// not read here. The category and subcategory codes on each result are derived from the
        /// feature code instead.
        /// </summary>
        public IList<Model.Mapping.AttributeModel> AttributeRetrieve(
                string categoryCode,
                string subCategoryCode,
                string featureCode,
                string attributeId,
                string searchField,
                string searchValue,
                int currentPage,
                int recordPerPage)
        {
            // Every query below, including the per-row lookups, runs inside this scope, which is
            // disposed when the method returns.
            using (var scope = new Domain.SessionScope())
            {
                var session = scope.Session;

                var cr = session.CreateCriteria<Domain.Mapping.FcBinding>();
                // Sorting by feature id and then attribute id gives a fixed row order, which the
                // page offset below depends on to return consistent pages.
                cr.AddOrder(NHibernate.Criterion.Order.Asc("Id.FeatureType.Id"));
                cr.AddOrder(NHibernate.Criterion.Order.Asc("Id.PropertyType.Id"));

                // A free-text search takes precedence. When both searchField and searchValue are
                // non-empty, featureCode and attributeId are ignored entirely.
                if (searchField != null && searchField != string.Empty && searchValue != null && searchValue != string.Empty)
                {
                    // searchField is used as a criteria property path. Wrapping the value in % and
                    // ignoring case gives a case-insensitive substring match, so "abc" matches
                    // "xAbCy".
                    cr.Add(NHibernate.Criterion.Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    // Each of these filters is added only when its argument is non-empty, so with
                    // both empty every binding is returned.
                    if (featureCode != null && featureCode != string.Empty)
                    {
                        cr.Add(NHibernate.Criterion.Restrictions.Eq("Id.FeatureType.Id", featureCode));
                    }
                    if (attributeId != null && attributeId != string.Empty)
                    {
                        cr.Add(NHibernate.Criterion.Restrictions.Eq("Id.PropertyType.Id", attributeId));
                    }
                }

                // Paging applies only when both values are positive. For example, page 3 with 20
                // per page starts at row (3-1)*20 = 40 and takes 20 rows. A zero or negative value
                // on either returns all rows.
                if (currentPage > 0 && recordPerPage > 0)
                {
                    cr.SetFirstResult((currentPage - 1) * recordPerPage).SetMaxResults(recordPerPage);
                }

                var dataList = cr.List<Domain.Mapping.FcBinding>();

                var result = new List<Model.Mapping.AttributeModel>();

                // An empty query result gives an empty list, never null.
                if (dataList == null || (dataList != null && dataList.Count() <= 0))
                {
                    return result;
                }

                foreach (var data in dataList)
                {
                    Model.Mapping.AttributeModel attr = new Model.Mapping.AttributeModel();
                    attr.AttributeId = data.Id.PropertyType.Id;
                    attr.MemberName = data.Id.PropertyType.MemberName;
                    attr.Definition = data.Id.PropertyType.Definition;
                    attr.Cardinality = data.Id.PropertyType.Cardinality;

                    // Fetches the FcFeatureAttribute whose Id equals the bound property type id.
                    // UniqueResult returns null when there is no match, and NHibernate raises an
                    // error if more than one row matches.
                    var featureAttribute = session.CreateCriteria<Domain.Mapping.FcFeatureAttribute>().Add(NHibernate.Criterion.Restrictions.Eq("Id", data.Id.PropertyType.Id)).UniqueResult<Domain.Mapping.FcFeatureAttribute>();
                    // Without a matching feature attribute, Code, ValueMeasurementUnit and
                    // ValueType stay at their defaults.
                    if (featureAttribute != null)
                    {
                        attr.Code = featureAttribute.Code;
                        attr.ValueMeasurementUnit = featureAttribute.ValueMeasurementUnit;
                        attr.ValueType = featureAttribute.ValueType;
                    }
                    
                    // Both the reference and its source are checked. If either is null, every
                    // Defsrc field is left unset.
                    if (data.Id.PropertyType.DefinitionReference != null)
                    {
                        if (data.Id.PropertyType.DefinitionReference.DefinitionSource != null)
                        {
                            attr.DefsrcDate = data.Id.PropertyType.DefinitionReference.DefinitionSource.Date;
                            attr.DefsrcDateType = data.Id.PropertyType.DefinitionReference.DefinitionSource.DateType;
                            attr.DefsrcEdition = data.Id.PropertyType.DefinitionReference.DefinitionSource.Edition;
                            attr.DefsrcOrganisationName = data.Id.PropertyType.DefinitionReference.DefinitionSource.OrganisationName;
                            attr.DefsrcRole = data.Id.PropertyType.DefinitionReference.DefinitionSource.Role;
                            attr.DefsrcOtherCitationDetails = data.Id.PropertyType.DefinitionReference.DefinitionSource.OtherCitationDetails;
                        }
                    }

                    attr.FeatureCode = data.Id.FeatureType.Id;
                    // The parent lookup is chained. The feature code yields the subcategory code,
                    // and that result is passed in again to get the category code.
                    attr.SubCategoryCode = FeatureParentCode(session, attr.FeatureCode);
                    attr.CategoryCode = FeatureParentCode(session, attr.SubCategoryCode);

                    // ListedValueRetrieve builds its own SessionScope and runs one extra query for
                    // each binding row.
                    var retrievedListedValues = ListedValueRetrieve(data.Id.PropertyType.Id);
                    if (retrievedListedValues != null && retrievedListedValues.Count > 0)
                    {
                        // The values are copied into fresh ListedValueModel objects. When an
                        // attribute has no listed values, attr.ListedValues is not assigned at
                        // all.
                        var listedValues = new List<Model.Mapping.ListedValueModel>();

                        foreach (var retrievedListedValue in retrievedListedValues)
                        {
                            Model.Mapping.ListedValueModel listedValue = new Model.Mapping.ListedValueModel();
                            listedValue.Code = retrievedListedValue.Code;
                            listedValue.CodeDetail = retrievedListedValue.CodeDetail;
                            listedValue.Label = retrievedListedValue.Label;
                            listedValue.Definition = retrievedListedValue.Definition;

                            listedValues.Add(listedValue);
                        }
                        attr.ListedValues = listedValues;
                    }

                    result.Add(attr);
                }
                
                return result;
            }
        }
        #endregion //Attribute

        #region ListedValue
        /// <summary>
        /// Returns the listed values attached to one property type, or to every property type when
        /// attributeId is null or empty. Each row's listed value id is split into a code prefix and
        /// a detail part.
        /// </summary>
        public IList<Model.Mapping.ListedValueModel> ListedValueRetrieve(string attributeId)
        {
            using (var scope = new Domain.SessionScope())
            {
                var session = scope.Session;

                var cr = session.CreateCriteria<Domain.Mapping.PropertyListedValue>();
                // Ordering by property type and then listed value id keeps the values of one
                // attribute together and in id order.
                cr.AddOrder(NHibernate.Criterion.Order.Asc("Id.PropertyType.Id"));
                cr.AddOrder(NHibernate.Criterion.Order.Asc("Id.ListedValue.Id"));

                if (attributeId != null && attributeId != string.Empty)
                {
                    cr.Add(NHibernate.Criterion.Restrictions.Eq("Id.PropertyType.Id", attributeId));
                }
                

                var dataList = cr.List<Domain.Mapping.PropertyListedValue>();

                var result = new List<Model.Mapping.ListedValueModel>();

                if (dataList == null || (dataList != null && dataList.Count() <= 0))
                {
                    return result;
                }

                foreach (var data in dataList)
                {
                    Model.Mapping.ListedValueModel listedValue = new Model.Mapping.ListedValueModel();
                    // The first three characters become Code and the remainder becomes CodeDetail.
                    // For example, an id "ABC12" gives Code "ABC" and CodeDetail "12".
                    listedValue.Code = data.Id.ListedValue.Id.Substring(0,3);
                    listedValue.CodeDetail = data.Id.ListedValue.Id.Substring(3);
                    listedValue.Label = data.Id.ListedValue.Label;
                    listedValue.Definition = data.Id.ListedValue.Definition;

                    result.Add(listedValue);
                }

                return result;
            }
        }
        #endregion //ListedValue

        #region Tree
        /// <summary>
        /// Builds the category tree as a flat list: each root category is followed by its
        /// subcategories, and each subcategory is followed by its features. Kode records the
        /// position of each node, for example "2-1-3".
        /// </summary>
        public IList<Model.Mapping.KugiTreeModel> KugiTreeRetrieve()
        {
            using (var scope = new Domain.SessionScope())
            {
                var session = scope.Session;

                var kodes = new List<Model.Mapping.KugiTreeModel>();

                // Root categories are feature types whose code never appears in the fc__code
                // column of fc_inheritancerelation. this_ is the alias NHibernate assigns to the
                // root entity in the SQL it generates, which lets the raw clause refer to the
                // outer row.
                var treeParents = session.CreateCriteria<Domain.Mapping.FcFeatureType>()
                            .Add(NHibernate.Criterion.Expression.Sql
                            (
                                "not exists " +
                                "( " +
                                "    select 1 " +
                                "    from iso.fc_inheritancerelation as x " +
                                "    where this_.code = x.fc__code " +
                                ")"
                            ))
                            .AddOrder(NHibernate.Criterion.Order.Asc("Id"))
                            .List<Domain.Mapping.FcFeatureType>();

                if (treeParents != null && treeParents.Count > 0)
                {
                    // kodeInduk numbers the roots from 1 in Id order. It is the first segment of
                    // every Kode below that root.
                    var kodeInduk = 0;

                    foreach (var treeParent in treeParents)
                    {
                        kodeInduk = kodeInduk + 1;

                        var kodeModel = new Model.Mapping.KugiTreeModel();
                        kodeModel.Kode = kodeInduk.ToString();
                        kodeModel.Nama = treeParent.TypeName;
                        // Each level links to a different detail page, with the node's Id as the
                        // query value.
                        kodeModel.LinkUrl = "kugi/kategori_detail?CategoryCode=" + treeParent.Id;
                        kodeModel.Id = treeParent.Id;

                        kodes.Add(kodeModel);

                        // Second-level nodes are the relations whose parent is this root. No order
                        // is set, so their numbering follows whatever order the database returns.
                        var subCategoryRelations = session.CreateCriteria<Domain.Mapping.FcInheritanceRelation>()
                            .Add(NHibernate.Criterion.Restrictions.Eq("FeatureTypeParent.Id", treeParent.Id))
                            .List<Domain.Mapping.FcInheritanceRelation>();

                        if (subCategoryRelations != null && subCategoryRelations.Count > 0)
                        {
                            // The child counter restarts at each root, so the first subcategory
                            // under root 2 is "2-1".
                            var kodeAnak = 0;

                            foreach (var subCategoryRelation in subCategoryRelations)
                            {
                                kodeAnak = kodeAnak + 1;

                                var kodeModelAnak = new Model.Mapping.KugiTreeModel();
                                kodeModelAnak.Kode = kodeInduk.ToString() + "-" + kodeAnak.ToString();
                                kodeModelAnak.Nama = subCategoryRelation.FeatureTypeChild.TypeName;
                                kodeModelAnak.LinkUrl = "kugi/subkategori_detail?SubCategoryCode=" + subCategoryRelation.FeatureTypeChild.Id;
                                kodeModelAnak.Id = subCategoryRelation.FeatureTypeChild.Id;

                                kodes.Add(kodeModelAnak);

                                // Third-level nodes are relations whose parent is the current
                                // subcategory, ordered by parent id and then child id.
                                var featureRelations = session.CreateCriteria<Domain.Mapping.FcInheritanceRelation>()
                                    .Add(NHibernate.Criterion.Expression.Sql("length(trim(this_.fc__code)) > 2"))
                                    .AddOrder(NHibernate.Criterion.Order.Asc("FeatureTypeParent.Id"))
                                    .AddOrder(NHibernate.Criterion.Order.Asc("FeatureTypeChild.Id"))
                                    .Add(NHibernate.Criterion.Restrictions.Eq("FeatureTypeParent.Id", subCategoryRelation.FeatureTypeChild.Id))
                                    .List<Domain.Mapping.FcInheritanceRelation>();

                                if (featureRelations != null && featureRelations.Count > 0)
                                {
                                    // The grandchild counter restarts for each subcategory. For
                                    // example, the third feature under "2-1" gets Kode "2-1-3".
                                    var kodeCucu = 0;

                                    foreach (var featureRelation in featureRelations)
                                    {
                                        kodeCucu = kodeCucu + 1;

                                        var kodeModelCucu = new Model.Mapping.KugiTreeModel();
                                        kodeModelCucu.Kode = kodeInduk.ToString() + "-" + kodeAnak.ToString() + "-" + kodeCucu.ToString();
                                        kodeModelCucu.Nama = featureRelation.FeatureTypeChild.TypeName;
                                        kodeModelCucu.LinkUrl = "kugi/unsur_detail?FeatureCode=" + featureRelation.FeatureTypeChild.Id;
                                        kodeModelCucu.Id = featureRelation.FeatureTypeChild.Id;

                                        kodes.Add(kodeModelCucu);
                                    }
                                }
                            }
                        }
                    }
                }

                // With no root categories the list is empty. Otherwise it holds every node in the
                // order it was visited.
                return kodes;
            }
        }
        #endregion //Tree

        #region Search
        /// <summary>
        /// Builds one UNION ALL query covering five kinds of rows: categories, subcategories,
        /// features, attributes and listed values. Every branch produces the same eight columns
        /// (Code, Name, Description, Definition, Alias, ValueMeasurementUnit, ValueType, Url). The
        /// query is returned as text and is not executed here.
        /// </summary>
        private StringBuilder KugiSearchRetrieveQuery(string searchValue)
        {
            // Single quotes are doubled so that the value stays inside the quoted SQL literals it
            // is pasted into. For example, it's becomes it''s. A null value stays null and turns
            // off every search condition below.
            searchValue = searchValue != null ? searchValue.Replace("'", "''") : null;

            StringBuilder query = new StringBuilder();

            query.Append("select ");
            query.Append("a.code                                         as Code, ");
            query.Append("a.typename                                     as Name, ");
            // A typed NULL, rather than a bare NULL, keeps each column's type consistent across
            // all branches of the UNION ALL.
            query.Append("cast(null as character varying)                as Description, ");
            query.Append("a.definition                                   as Definition, ");
            query.Append("a.aliases                                      as Alias, ");
            query.Append("cast(null as character varying)                as ValueMeasurementUnit, ");
            query.Append("cast(null as character varying)                as ValueType, ");
            // The Url column is built in SQL by appending the code to a fixed detail path, the
            // same path KugiTreeRetrieve uses for categories.
            query.Append("'kugi/kategori_detail?CategoryCode=' || a.code as Url ");
            query.Append("from ");
            query.Append("iso.fc_featuretype as a ");
            query.Append("where ");
            // Category rows are feature types whose trimmed code is exactly one character long.
            query.Append("length(trim(a.code)) = 1 ");
            if (searchValue != null && searchValue != string.Empty)
            {
                // When a search value is given, a row matches if the lowercased value occurs
                // anywhere in its lowercased code, name, definition or aliases. The parentheses
                // keep the OR conditions grouped under the preceding AND.
                query.Append("and (lower(a.code) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.typename) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.definition) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.aliases) like '%" + searchValue.ToLower() + "%') ");
            }
            // UNION ALL keeps duplicates, so a row that qualifies for more than one branch appears
            // once for each.
            query.Append("union all ");
            query.Append("select ");
            query.Append("a.code                                         as Code, ");
            query.Append("a.typename                                     as Name, ");
            query.Append("cast(null as character varying)                as Description, ");
            query.Append("a.definition                                   as Definition, ");
            query.Append("a.aliases                                      as Alias, ");
            query.Append("cast(null as character varying)                as ValueMeasurementUnit, ");
            query.Append("cast(null as character varying)                as ValueType, ");
            query.Append("'kugi/subkategori_detail?SubCategoryCode=' || a.code as Url ");
            query.Append("from ");
            query.Append("iso.fc_featuretype as a ");
            query.Append("where ");
            // Subcategory rows are feature types whose code appears in both the code column and
            // the fc__code column of fc_inheritancerelation.
            query.Append("exists ");
            query.Append("( ");
            query.Append("    select 1 ");
            query.Append("    from iso.fc_inheritancerelation as x ");
            query.Append("    where a.code = x.code ");
            query.Append(") ");
            query.Append("and exists ");
            query.Append("( ");
            query.Append("    select 1 ");
            query.Append("    from iso.fc_inheritancerelation as y ");
            query.Append("    where a.code = y.fc__code ");
            query.Append(") ");
            if (searchValue != null && searchValue != string.Empty)
            {
                query.Append("and (lower(a.code) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.typename) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.definition) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.aliases) like '%" + searchValue.ToLower() + "%') ");
            }
            query.Append("union all ");
            query.Append("select ");
            query.Append("a.code                                         as Code, ");
            query.Append("a.typename                                     as Name, ");
            query.Append("cast(null as character varying)                as Description, ");
            query.Append("a.definition                                   as Definition, ");
            query.Append("a.aliases                                      as Alias, ");
            query.Append("cast(null as character varying)                as ValueMeasurementUnit, ");
            query.Append("cast(null as character varying)                as ValueType, ");
            query.Append("'kugi/unsur_detail?FeatureCode=' || a.code as Url ");
            query.Append("from ");
            query.Append("iso.fc_featuretype as a ");
            query.Append("where ");
            // Feature rows exclude any code that meets the subcategory condition above. The left
            // joins in this subquery do not filter rows, so only the two EXISTS tests and the code
            // equality decide the exclusion.
            query.Append("not exists ");
            query.Append("( ");
            query.Append("    select 1 ");
            query.Append("    from ");
            query.Append("    iso.fc_featuretype as o ");
            query.Append("    left join iso.fc_definitionreference as p ");
            query.Append("    on o.id_definitionreference = p.id_definitionreference ");
            query.Append("    left join iso.fc_definitionsource as q ");
            query.Append("    on p.id_definitionsource = q.id_definitionsource ");
            query.Append("    left join iso.fc_inheritancerelation as r ");
            query.Append("    on o.code = r.fc__code ");
            query.Append("    where ");
            query.Append("    exists ");
            query.Append("    ( ");
            query.Append("        select 1 ");
            query.Append("        from iso.fc_inheritancerelation as x ");
            query.Append("        where o.code = x.code ");
            query.Append("    ) ");
            query.Append("    and exists ");
            query.Append("    ( ");
            query.Append("        select 1 ");
            query.Append("        from iso.fc_inheritancerelation as y ");
            query.Append("        where o.code = y.fc__code ");
            query.Append("    ) ");
            query.Append("    and a.code = o.code ");
            query.Append(") ");
            // In addition, a feature code must be exactly ten characters long after trimming.
            query.Append("and length(trim(a.code)) = 10 ");
            if (searchValue != null && searchValue != string.Empty)
            {
                query.Append("and (lower(a.code) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.typename) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.definition) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.aliases) like '%" + searchValue.ToLower() + "%') ");
            }
            query.Append("union all ");
            // Attribute rows take their name and definition from the property type, and their
            // code, unit and value type from the feature attribute. They carry no Url.
            query.Append("select ");
            query.Append("c.code                  as Code, ");
            query.Append("a.membername            as Name, ");
            query.Append("cast(null as character varying) as Description, ");
            query.Append("a.definition            as Definition, ");
            query.Append("cast(null as character varying) as Alias, ");
            query.Append("c.valuemeasurementunit  as ValueMeasurementUnit, ");
            query.Append("c.valuetype             as ValueType, ");
            query.Append("cast(null as character varying) as Url ");
            query.Append("from ");
            query.Append("iso.fc_propertytype as a ");
            // Because the query joins through fc_binding, an attribute bound to several feature
            // types produces one row per binding.
            query.Append("join iso.fc_binding as b ");
            query.Append("on a.id_propertytype = b.id_propertytype ");
            query.Append("join iso.fc_featureattribute as c ");
            query.Append("on b.id_propertytype = c.id_propertytype ");
            // This branch has no other WHERE clause, so the keyword is added only when a search
            // value exists. Without one, every attribute binding is returned.
            if (searchValue != null && searchValue != string.Empty)
            {
                query.Append("where ");
                query.Append("(lower(c.code) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.membername) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.definition) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(c.valuemeasurementunit) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(c.valuetype) like '%" + searchValue.ToLower() + "%') ");
            }
            query.Append("union all ");
            // Listed value rows come straight from the listed value table, with the code and label
            // as Code and Name and no Url.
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
            // This is the final branch, so its WHERE clause, when present, applies only to the
            // listed value rows. With no search value, every listed value is included.
            if (searchValue != null && searchValue != string.Empty)
            {
                query.Append("where ");
                query.Append("lower(e.code) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(e.label) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(e.definition) like '%" + searchValue.ToLower() + "%' ");
            }

            // The caller receives the builder itself, so it can append further clauses before
            // running the query.
            return query;
        }

        /// <summary>
        /// Produces the same text as the category branch of KugiSearchRetrieveQuery: codes of
        /// trimmed length 1, with the same quote doubling and the same optional four-column
        /// substring match.
        /// </summary>
        private StringBuilder KugiSearchRetrieveCategoryQuery(string searchValue)
        {
            searchValue = searchValue != null ? searchValue.Replace("'", "''") : null;

            StringBuilder query = new StringBuilder();

            query.Append("select ");
            query.Append("a.code                                         as Code, ");
            query.Append("a.typename                                     as Name, ");
            query.Append("cast(null as character varying)                as Description, ");
            query.Append("a.definition                                   as Definition, ");
            query.Append("a.aliases                                      as Alias, ");
            query.Append("cast(null as character varying)                as ValueMeasurementUnit, ");
            query.Append("cast(null as character varying)                as ValueType, ");
            query.Append("'kugi/kategori_detail?CategoryCode=' || a.code as Url ");
            query.Append("from ");
            query.Append("iso.fc_featuretype as a ");
            query.Append("where ");
            query.Append("length(trim(a.code)) = 1 ");
            if (searchValue != null && searchValue != string.Empty)
            {
                query.Append("and (lower(a.code) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.typename) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.definition) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.aliases) like '%" + searchValue.ToLower() + "%') ");
            }

            return query;
        }

        /// <summary>
        /// Produces the same text as the subcategory branch of KugiSearchRetrieveQuery: codes
        /// present in both columns of fc_inheritancerelation, with the optional substring match
        /// appended after an AND.
        /// </summary>
        private StringBuilder KugiSearchRetrieveSubCategoryQuery(string searchValue)
        {
            searchValue = searchValue != null ? searchValue.Replace("'", "''") : null;

            StringBuilder query = new StringBuilder();

            query.Append("select ");
            query.Append("a.code                                         as Code, ");
            query.Append("a.typename                                     as Name, ");
            query.Append("cast(null as character varying)                as Description, ");
            query.Append("a.definition                                   as Definition, ");
            query.Append("a.aliases                                      as Alias, ");
            query.Append("cast(null as character varying)                as ValueMeasurementUnit, ");
            query.Append("cast(null as character varying)                as ValueType, ");
            query.Append("'kugi/subkategori_detail?SubCategoryCode=' || a.code as Url ");
            query.Append("from ");
            query.Append("iso.fc_featuretype as a ");
            query.Append("where ");
            query.Append("exists ");
            query.Append("( ");
            query.Append("    select 1 ");
            query.Append("    from iso.fc_inheritancerelation as x ");
            query.Append("    where a.code = x.code ");
            query.Append(") ");
            query.Append("and exists ");
            query.Append("( ");
            query.Append("    select 1 ");
            query.Append("    from iso.fc_inheritancerelation as y ");
            query.Append("    where a.code = y.fc__code ");
            query.Append(") ");
            if (searchValue != null && searchValue != string.Empty)
            {
                query.Append("and (lower(a.code) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.typename) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.definition) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.aliases) like '%" + searchValue.ToLower() + "%') ");
            }

            return query;
        }

        /// <summary>
        /// Produces the same text as the feature branch of KugiSearchRetrieveQuery: ten-character
        /// codes that fail the subcategory test, each linked to the feature detail page.
        /// </summary>
        private StringBuilder KugiSearchRetrieveFeatureQuery(string searchValue)
        {
            searchValue = searchValue != null ? searchValue.Replace("'", "''") : null;

            StringBuilder query = new StringBuilder();

            query.Append("select ");
            query.Append("a.code                                         as Code, ");
            query.Append("a.typename                                     as Name, ");
            query.Append("cast(null as character varying)                as Description, ");
            query.Append("a.definition                                   as Definition, ");
            query.Append("a.aliases                                      as Alias, ");
            query.Append("cast(null as character varying)                as ValueMeasurementUnit, ");
            query.Append("cast(null as character varying)                as ValueType, ");
            query.Append("'kugi/unsur_detail?FeatureCode=' || a.code as Url ");
            query.Append("from ");
            query.Append("iso.fc_featuretype as a ");
            query.Append("where ");
            query.Append("not exists ");
            query.Append("( ");
            query.Append("    select 1 ");
            query.Append("    from ");
            query.Append("    iso.fc_featuretype as o ");
            query.Append("    left join iso.fc_definitionreference as p ");
            query.Append("    on o.id_definitionreference = p.id_definitionreference ");
            query.Append("    left join iso.fc_definitionsource as q ");
            query.Append("    on p.id_definitionsource = q.id_definitionsource ");
            query.Append("    left join iso.fc_inheritancerelation as r ");
            query.Append("    on o.code = r.fc__code ");
            query.Append("    where ");
            query.Append("    exists ");
            query.Append("    ( ");
            query.Append("        select 1 ");
            query.Append("        from iso.fc_inheritancerelation as x ");
            query.Append("        where o.code = x.code ");
            query.Append("    ) ");
            query.Append("    and exists ");
            query.Append("    ( ");
            query.Append("        select 1 ");
            query.Append("        from iso.fc_inheritancerelation as y ");
            query.Append("        where o.code = y.fc__code ");
            query.Append("    ) ");
            query.Append("    and a.code = o.code ");
            query.Append(") ");
            query.Append("and length(trim(a.code)) = 10 ");
            if (searchValue != null && searchValue != string.Empty)
            {
                query.Append("and (lower(a.code) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.typename) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.definition) like '%" + searchValue.ToLower() + "%' ");
                query.Append("or lower(a.aliases) like '%" + searchValue.ToLower() + "%') ");
            }

            return query;
        }
        #endregion //Search
    }
}
