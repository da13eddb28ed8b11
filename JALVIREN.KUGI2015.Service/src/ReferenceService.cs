/*
 * Reads feature catalogue reference data through NHibernate criteria queries at three levels, plus
 * a count of attribute bindings. Categories are feature types whose code appears in no fc__code
 * column of iso.fc_inheritancerelation. Subcategories are inheritance relations whose trimmed
 * fc__code is exactly two characters long, and features are those where it is longer. Each level
 * has a count method and a paged retrieve method that apply the same filters, so a caller can size
 * its pages from one and fetch them from the other; change both together. Every method opens its
 * own SessionScope and maps entities to flat model objects before that scope is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVIREN.KUGI2015.Domain;
using JALVIREN.KUGI2015.Domain.Mapping;
using JALVIREN.KUGI2015.Model.Mapping;
using NHibernate.Criterion;

namespace JALVIREN.KUGI2015.Service
{
    public partial class ReferenceService: IReferenceService
    {
        /// <summary>
        /// Returns how many categories match the filters, using the same filter rules as
        /// CategoryRetrieve but with no ordering or paging, so the total covers every page.
        /// </summary>
        public int CategoryRetrieveRecordCount(string categoryCode, string searchField, string searchValue)
        {
            int response = 0;
            // The scope is disposed when the using block ends, so the count must be read inside
            // it.
            using (var scope = new SessionScope())
            {
                var query = scope.Session.CreateCriteria<FcFeatureType>();

                // this_ is the alias NHibernate gives the root entity in generated SQL, so this
                // raw fragment only works while FcFeatureType stays the criteria root; it keeps
                // only feature types whose code has no matching fc__code row.
                var str = "not exists (     select 1     from iso.fc_inheritancerelation as x     where this_.code = x.fc__code )";
                query.Add(Expression.Sql(str));

                // A free-text search takes priority: when both searchField and searchValue are
                // non-empty, categoryCode is ignored even if it is given.
                if ((null != searchField && string.Empty != searchField) && (null != searchValue && string.Empty != searchValue))
                {
                    // searchField must be a mapped property path of FcFeatureType; for example, a
                    // searchValue of "road" becomes the pattern "%road%", matched regardless of
                    // case.
                    query.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (null != categoryCode && string.Empty != categoryCode)
                    {
                        query.Add(Restrictions.Eq("Id", categoryCode));
                    }
                }

                // The RowCount projection replaces the entity select with a single count, so
                // UniqueResult returns that one number.
                response = query.SetProjection(Projections.RowCount()).UniqueResult<int>();
            }

            return response;
        }

        /// <summary>
        /// Returns one page of categories, ordered by code, each flattened into a CategoryModel;
        /// the filters mirror CategoryRetrieveRecordCount.
        /// </summary>
        public System.Collections.Generic.IList<CategoryModel> CategoryRetrieve(string categoryCode, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (var scope = new SessionScope())
            {
                var query = scope.Session.CreateCriteria<FcFeatureType>();

                var str = "not exists (     select 1     from iso.fc_inheritancerelation as x     where this_.code = x.fc__code )";
                query.Add(Expression.Sql(str));

                // A fixed ascending order on Id keeps page boundaries stable from one call to the
                // next.
                query.AddOrder(Order.Asc("Id"));

                if ((null != searchField && string.Empty != searchField) && (null != searchValue && string.Empty != searchValue))
                {
                    query.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (null != categoryCode && string.Empty != categoryCode)
                    {
                        query.Add(Restrictions.Eq("Id", categoryCode));
                    }
                }

                // Pages are numbered from 1; for example, page 3 with 20 per page skips 40 rows
                // and takes 20. If either value is zero or negative, no paging is applied and all
                // matching rows are returned.
                if (currentPage > 0 && recordPerPage > 0)
                {
                    query.SetFirstResult((currentPage - 1) * recordPerPage).SetMaxResults(recordPerPage);
                }

                var response = query.List<FcFeatureType>();

                var reorganizeResult = new List<CategoryModel>();
                // An empty result yields an empty list rather than null, so callers can iterate
                // without checking.
                if (null == response || response.Count() == 0) return reorganizeResult;
                foreach (var model in response)
                {
                    var tmp = new CategoryModel();
                    tmp.CategoryCode = model.Id;
                    tmp.TypeName = model.TypeName;
                    tmp.Definition = model.Definition;
                    tmp.IsAbstract = model.IsAbstract;
                    tmp.Aliases = model.Aliases;
                    // CatalogueName stays at its default when the feature type has no catalogue.
                    if (null != model.FeatureCatalogue)
                    {
                        tmp.CatalogueName = model.FeatureCatalogue.Id;
                    }
                    // The definition source fields are copied only when both DefinitionReference
                    // and its DefinitionSource exist; otherwise they keep their defaults.
                    if (null != model.DefinitionReference)
                    {
                        if (null != model.DefinitionReference.DefinitionSource)
                        {
                            tmp.DefsrcDate = model.DefinitionReference.DefinitionSource.Date;
                            tmp.DefsrcDateType = model.DefinitionReference.DefinitionSource.DateType;
                            tmp.DefsrcEdition = model.DefinitionReference.DefinitionSource.Edition;
                            tmp.DefsrcOrganisationName = model.DefinitionReference.DefinitionSource.OrganisationName;
                            tmp.DefsrcRole = model.DefinitionReference.DefinitionSource.Role;
                            tmp.DefsrcOtherCitationDetails = model.DefinitionReference.DefinitionSource.OtherCitationDetails;
                        }

                        
                    }
                    
                    reorganizeResult.Add(tmp);
                }

                return reorganizeResult;
                
            }
        }

        /// <summary>
        /// Counts inheritance relations at the subcategory level (trimmed fc__code of length two),
        /// applying the same filters as SubCategoryRetrieve.
        /// </summary>
        public int SubCategoryRetrieveRecordCount(string categoryCode, string subCategoryCode, string searchField, string searchValue)
        {
            int response = 0;
            using (var scope = new SessionScope())
            {
                var query = scope.Session.CreateCriteria<FcInheritanceRelation>();
                // The trim makes padded codes compare by their real length; for example, "AB  "
                // counts as length 2 and qualifies, while "ABC" does not.
                query.Add(Expression.Sql("length(trim(this_.fc__code)) = 2"));

                if ((null != searchField && string.Empty != searchField) && (null != searchValue && string.Empty != searchValue))
                {
                    query.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    // Without a search, the parent and child codes filter independently, so either
                    // one, both or neither may be supplied.
                    if (null != categoryCode && string.Empty != categoryCode)
                    {
                        query.Add(Restrictions.Eq("FeatureTypeParent.Id", categoryCode));
                    }
                    if (null != subCategoryCode && string.Empty != subCategoryCode)
                    {
                        query.Add(Restrictions.Eq("FeatureTypeChild.Id", subCategoryCode));
                    }
                }

                response = query.SetProjection(Projections.RowCount()).UniqueResult<int>();
            }

            return response;
        }

        /// <summary>
        /// Returns one page of subcategories, ordered by parent code and then by child code. Each
        /// row describes the child feature type together with details of the relation linking it to
        /// its parent.
        /// </summary>
        public System.Collections.Generic.IList<SubCategoryModel> SubCategoryRetrieve(string categoryCode, string subCategoryCode, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (var scope = new SessionScope())
            {
                var query = scope.Session.CreateCriteria<FcInheritanceRelation>();
                query.Add(Expression.Sql("length(trim(this_.fc__code)) = 2"));

                // The ordering is by parent first and child second, so rows that share a category
                // stay together and page boundaries are deterministic.
                query.AddOrder(Order.Asc("FeatureTypeParent.Id"));
                query.AddOrder(Order.Asc("FeatureTypeChild.Id"));

                if ((null != searchField && string.Empty != searchField) && (null != searchValue && string.Empty != searchValue))
                {
                    query.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (null != categoryCode && string.Empty != categoryCode)
                    {
                        query.Add(Restrictions.Eq("FeatureTypeParent.Id", categoryCode));
                    }
                    if (null != subCategoryCode && string.Empty != subCategoryCode)
                    {
                        query.Add(Restrictions.Eq("FeatureTypeChild.Id", subCategoryCode));
                    }
                }

                if (currentPage > 0 && recordPerPage > 0)
                {
                    query.SetFirstResult((currentPage - 1) * recordPerPage).SetMaxResults(recordPerPage);
                }

                // The mapping below runs inside the using block because navigating
                // FeatureTypeChild and its references may trigger lazy loads that need the open
                // session.
                var response = query.List<FcInheritanceRelation>();

                var reorganizeResult = new List<SubCategoryModel>();
                if (null == response || response.Count() == 0) return reorganizeResult;
                foreach (var model in response)
                {
                    var tmp = new SubCategoryModel();
                    // The model describes the child end of the relation, so its own code and
                    // descriptive fields come from FeatureTypeChild.
                    tmp.SubCategoryCode = model.FeatureTypeChild.Id;
                    tmp.TypeName = model.FeatureTypeChild.TypeName;
                    tmp.Definition = model.FeatureTypeChild.Definition;
                    tmp.IsAbstract = model.FeatureTypeChild.IsAbstract;
                    tmp.Aliases = model.FeatureTypeChild.Aliases;
                    if (null != model.FeatureTypeChild.FeatureCatalogue)
                    {
                        tmp.CatalogueName = model.FeatureTypeChild.FeatureCatalogue.Id;
                    }
                    if (null != model.FeatureTypeChild.DefinitionReference)
                    {
                        if (null != model.FeatureTypeChild.DefinitionReference.DefinitionSource)
                        {
                            tmp.DefsrcDate = model.FeatureTypeChild.DefinitionReference.DefinitionSource.Date;
                            tmp.DefsrcDateType = model.FeatureTypeChild.DefinitionReference.DefinitionSource.DateType;
                            tmp.DefsrcEdition = model.FeatureTypeChild.DefinitionReference.DefinitionSource.Edition;
                            tmp.DefsrcOrganisationName = model.FeatureTypeChild.DefinitionReference.DefinitionSource.OrganisationName;
                            tmp.DefsrcRole = model.FeatureTypeChild.DefinitionReference.DefinitionSource.Role;
                            tmp.DefsrcOtherCitationDetails = model.FeatureTypeChild.DefinitionReference.DefinitionSource.OtherCitationDetails;
                        }

                        
                    }
                    // The relation fields and CategoryCode are set only when the child's
                    // InheritanceRelationParents collection is not null; otherwise they keep their
                    // defaults.
                    if(null != model.FeatureTypeChild.InheritanceRelationParents)
                    {
                        // InhRelCode and CategoryCode both receive the parent's code; InhRelName
                        // is always set to an empty string here.
                        tmp.InhRelCode = model.FeatureTypeParent.Id;
                        tmp.InhRelDescription = model.Description;
                        tmp.InhRelUniqueInstance = model.UniqueInstance;
                        tmp.InhRelName = string.Empty;

                        tmp.CategoryCode = model.FeatureTypeParent.Id;

                    }

                    
                    reorganizeResult.Add(tmp);
                }

                return reorganizeResult;
                
            }
        }

        /// <summary>
        /// Counts inheritance relations at the feature level, where the trimmed fc__code is longer
        /// than two characters. The filters must stay in step with FeatureRetrieve.
        /// </summary>
        public int FeatureRetrieveRecordCount(string categoryCode, string subCategoryCode, string featureCode, string searchField, string searchValue)
        {
            int response = 0;
            using (var scope = new SessionScope())
            {
                var query = scope.Session.CreateCriteria<FcInheritanceRelation>();
                query.Add(Expression.Sql("length(trim(this_.fc__code)) > 2"));

                if ((null != searchField && string.Empty != searchField) && (null != searchValue && string.Empty != searchValue))
                {
                    query.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    // At this level the subcategory code is matched against the parent end of the
                    // relation and the feature code against the child end.
                    if (null != subCategoryCode && string.Empty != subCategoryCode)
                    {
                        query.Add(Restrictions.Eq("FeatureTypeParent.Id", subCategoryCode));
                    }
                    if (null != featureCode && string.Empty != featureCode)
                    {
                        query.Add(Restrictions.Eq("FeatureTypeChild.Id", featureCode));
                    }
                }

                response = query.SetProjection(Projections.RowCount()).UniqueResult<int>();
            }

            return response;
        }

        /// <summary>
        /// Returns one page of features, ordered by parent code and then by child code. Each model
        /// carries the child feature type's details, its subcategory (the relation's parent) and a
        /// category code looked up through FeatureParentCode.
        /// </summary>
        public System.Collections.Generic.IList<FeatureModel> FeatureRetrieve(string categoryCode, string subCategoryCode, string featureCode, string searchField, string searchValue, int currentPage, int recordPerPage)
        {
            using (var scope = new SessionScope())
            {
                var query = scope.Session.CreateCriteria<FcInheritanceRelation>();
                query.Add(Expression.Sql("length(trim(this_.fc__code)) > 2"));

                query.AddOrder(Order.Asc("FeatureTypeParent.Id"));
                query.AddOrder(Order.Asc("FeatureTypeChild.Id"));

                if ((null != searchField && string.Empty != searchField) && (null != searchValue && string.Empty != searchValue))
                {
                    query.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    if (null != subCategoryCode && string.Empty != subCategoryCode)
                    {
                        query.Add(Restrictions.Eq("FeatureTypeParent.Id", subCategoryCode));
                    }
                    if (null != featureCode && string.Empty != featureCode)
                    {
                        query.Add(Restrictions.Eq("FeatureTypeChild.Id", featureCode));
                    }
                }

                // Paging follows the same 1-based rule as the other retrieve methods, and applies
                // only when both currentPage and recordPerPage are positive.
                if (currentPage > 0 && recordPerPage > 0)
                {
                    query.SetFirstResult((currentPage - 1) * recordPerPage).SetMaxResults(recordPerPage);
                }

                var response = query.List<FcInheritanceRelation>();

                var reorganizeResult = new List<FeatureModel>();
                if (null == response || response.Count() == 0) return reorganizeResult;
                foreach (var model in response)
                {
                    var tmp = new FeatureModel();
                    tmp.FeatureCode = model.FeatureTypeChild.Id;
                    tmp.TypeName = model.FeatureTypeChild.TypeName;
                    tmp.Definition = model.FeatureTypeChild.Definition;
                    tmp.IsAbstract = model.FeatureTypeChild.IsAbstract;
                    tmp.Aliases = model.FeatureTypeChild.Aliases;
                    if (null != model.FeatureTypeChild.FeatureCatalogue)
                    {
                        tmp.CatalogueName = model.FeatureTypeChild.FeatureCatalogue.Id;
                    }
                    if (null != model.FeatureTypeChild.DefinitionReference)
                    {
                        if (null != model.FeatureTypeChild.DefinitionReference.DefinitionSource)
                        {
                            tmp.DefsrcDate = model.FeatureTypeChild.DefinitionReference.DefinitionSource.Date;
                            tmp.DefsrcDateType = model.FeatureTypeChild.DefinitionReference.DefinitionSource.DateType;
                            tmp.DefsrcEdition = model.FeatureTypeChild.DefinitionReference.DefinitionSource.Edition;
                            tmp.DefsrcOrganisationName = model.FeatureTypeChild.DefinitionReference.DefinitionSource.OrganisationName;
                            tmp.DefsrcRole = model.FeatureTypeChild.DefinitionReference.DefinitionSource.Role;
                            tmp.DefsrcOtherCitationDetails = model.FeatureTypeChild.DefinitionReference.DefinitionSource.OtherCitationDetails;
                        }

                        
                    }

                    // The relation fields are filled only when the child's
                    // InheritanceRelationParents collection is not null.
                    if(null != model.FeatureTypeChild.InheritanceRelationParents)
                    {
                        tmp.InhRelCode = model.FeatureTypeParent.Id;
                        tmp.InhRelDescription = model.Description;
                        tmp.InhRelUniqueInstance = model.UniqueInstance;
                        tmp.InhRelName = string.Empty;

                        // At this level the relation's parent is the subcategory, so
                        // SubCategoryCode takes the parent's code.
                        tmp.SubCategoryCode = model.FeatureTypeParent.Id;
                        // FeatureParentCode receives the still-open session and is called once for
                        // every row in the page, so it must run before the scope is disposed.
                        tmp.CategoryCode = FeatureParentCode(scope.Session, model.FeatureTypeParent.Id);
                    }
                    
                    reorganizeResult.Add(tmp);
                }

                return reorganizeResult;
                
            }
        }

        /// <summary>
        /// Counts FcBinding rows, whose identifier is a composite of a feature type and a property
        /// type. With no search and no codes given, every binding is counted.
        /// </summary>
        public int AttributeRetrieveRecordCount(string categoryCode, string subCategoryCode, string featureCode, string attributeId, string searchField, string searchValue)
        {
            int response = 0;
            using (var scope = new SessionScope())
            {
                // Unlike the other levels, no raw SQL fragment is added here, so the criteria is
                // built entirely from mapped properties.
                var query = scope.Session.CreateCriteria<FcBinding>();

                if ((null != searchField && string.Empty != searchField) && (null != searchValue && string.Empty != searchValue))
                {
                    query.Add(Restrictions.Like(searchField, "%" + searchValue + "%").IgnoreCase());
                }
                else
                {
                    // The feature code and attributeId filter the two parts of the composite key
                    // independently, through the Id.FeatureType and Id.PropertyType property
                    // paths.
                    if (null != featureCode && string.Empty != featureCode)
                    {
                        query.Add(Restrictions.Eq("Id.FeatureType.Id", featureCode));
                    }
                    if (null != attributeId && string.Empty != attributeId)
                    {
                        query.Add(Restrictions.Eq("Id.PropertyType.Id", attributeId));
                    }
                }

                // The result is a single row count taken inside the open session scope, just as in
                // the other count methods.
                response = query.SetProjection(Projections.RowCount()).UniqueResult<int>();
            }

            return response;
        }
    }
}
