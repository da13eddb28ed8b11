/*
 * Builds a three-level menu tree of feature types. Top-level feature types become category nodes,
 * their inheritance children become subcategory nodes, and those children's children, limited to
 * codes longer than two characters, become feature nodes. All queries run in one NHibernate
 * session scope: one query for the top level, then one per category and one per subcategory. Each
 * node gets an HTML link as its text, a detail-page url and the state "opened".
 */
using JALVIREN.KUGI2015.Domain;
using JALVIREN.KUGI2015.Domain.Mapping;
using JALVIREN.KUGI2015.Model.Mapping;
using Infrastructure.Core;
using Infrastructure.Data;
using Infrastructure.Data.NHibernate;
using NHibernate;
using NHibernate.Criterion;
using System.Collections.Generic;

namespace JALVIREN.KUGI2015.Service
{
    public partial class ReferenceService : IReferenceService
    {
        /// <summary>
        /// Returns an empty list, not null, when no top-level feature type matches. It issues 1 + C
        /// + S criteria queries for C categories and S subcategories; for example, 3 categories
        /// with 4 subcategories each give 1 + 3 + 12 = 16.
        /// </summary>
        public IList<KugiTreeMenuModel> KugiTreeMenuRetrieve()
        {
            using SessionScope scopeFeatureType = new(FlushMode.Never, SessionBehaviour.Transactional);
            // this_ is the SQL alias NHibernate gives a criteria query's root entity, so this
            // fragment depends on that alias. It keeps feature types whose code never appears in
            // the fc__code column of iso.fc_inheritancerelation.
            string sqlString = @"
            not exists ( 
                select 1 
                from iso.fc_inheritancerelation as x 
                where this_.code = x.fc__code 
            )";

            ICriterion filterTopLevel = Expression.Sql(sqlString);
            IList<FcFeatureType> resultCategory = scopeFeatureType.Session.CreateCriteria<FcFeatureType>()
                .Add(filterTopLevel)
                .AddOrder(Order.Asc("Id"))
                .List<FcFeatureType>();

            List<KugiTreeMenuModel> listMenu = new();
            if (resultCategory != null && resultCategory.Count > 0)
            {
                foreach (FcFeatureType rowCategory in resultCategory)
                {
                    KugiTreeMenuModel menuCategory = new();

                    menuCategory.id = rowCategory.Id;
                    // The label is an anchor reading "Id - TypeName", and url points at the
                    // category detail route. attribute3 holds the category id here but stays empty
                    // on subcategory and feature nodes.
                    menuCategory.text = "<a href='index.php?p=DetailCategory&id=" + rowCategory.Id + "'>" + rowCategory.Id + " - " + rowCategory.TypeName + "</a>";
                    KugiTreeMenuAttributeModel attMenuCategory = new();
                    attMenuCategory.url = "kugi/kategori_detail?CategoryCode=" + rowCategory.Id;
                    attMenuCategory.attribute1 = string.Empty;
                    attMenuCategory.attribute2 = string.Empty;
                    attMenuCategory.attribute3 = rowCategory.Id;
                    menuCategory.attributes = attMenuCategory;

                    menuCategory.state = "opened";

                    // Selects relation rows whose parent is this category and uses each row's
                    // child as a subcategory. This query has no ordering, so subcategories come in
                    // whatever order the database returns.
                    IList<FcInheritanceRelation> resultSubCategoryRelation = scopeFeatureType.Session.CreateCriteria<FcInheritanceRelation>()
                        .Add(Restrictions.Eq("FeatureTypeParent.Id", rowCategory.Id))
                        .List<FcInheritanceRelation>();

                    List<KugiTreeMenuModel> listMenuSubCategory = new();
                    if (resultSubCategoryRelation != null && resultSubCategoryRelation.Count > 0)
                    {
                        foreach (FcInheritanceRelation rowSubCategoryRelation in resultSubCategoryRelation)
                        {
                            KugiTreeMenuModel menuSubCategory = new();

                            menuSubCategory.id = rowSubCategoryRelation.FeatureTypeChild.Id;
                            menuSubCategory.text = "<a href='index.php?p=DetailSubCategory&id=" + rowSubCategoryRelation.FeatureTypeChild.Id + "'>" + rowSubCategoryRelation.FeatureTypeChild.Id + " - " + rowSubCategoryRelation.FeatureTypeChild.TypeName + "</a>";
                            KugiTreeMenuAttributeModel attMenuSubCategory = new();
                            attMenuSubCategory.url = "kugi/subkategori_detail?SubCategoryCode=" + rowSubCategoryRelation.FeatureTypeChild.Id;
                            attMenuSubCategory.attribute1 = string.Empty;
                            attMenuSubCategory.attribute2 = string.Empty;
                            attMenuSubCategory.attribute3 = string.Empty;
                            menuSubCategory.attributes = attMenuSubCategory;

                            menuSubCategory.state = "opened";

                            // Keeps relations whose fc__code is longer than two characters after
                            // trimming: "AB " (2) is dropped, "ABC" (3) is kept. The parent is
                            // fixed here, so ordering by parent then child amounts to ordering by
                            // child Id.
                            IList<FcInheritanceRelation> resultFeatureRelation = scopeFeatureType.Session.CreateCriteria<FcInheritanceRelation>()
                                .Add(Expression.Sql("length(trim(this_.fc__code)) > 2"))
                                .AddOrder(Order.Asc("FeatureTypeParent.Id"))
                                .AddOrder(Order.Asc("FeatureTypeChild.Id"))
                                .Add(Restrictions.Eq("FeatureTypeParent.Id", rowSubCategoryRelation.FeatureTypeChild.Id))
                                .List<FcInheritanceRelation>();

                            List<KugiTreeMenuModel> listMenuFeature = new();
                            if (resultFeatureRelation != null && resultFeatureRelation.Count > 0)
                            {
                                foreach (FcInheritanceRelation rowFeatureRelation in resultFeatureRelation)
                                {
                                    KugiTreeMenuModel menuFeature = new();

                                    menuFeature.id = rowFeatureRelation.FeatureTypeChild.Id;
                                    menuFeature.text = "<a href='index.php?p=DetailFeature&id=" + rowFeatureRelation.FeatureTypeChild.Id + "'>" + rowFeatureRelation.FeatureTypeChild.Id + " - " + rowFeatureRelation.FeatureTypeChild.TypeName + "</a>";
                                    KugiTreeMenuAttributeModel attMenuFeature = new();
                                    attMenuFeature.url = "kugi/unsur_detail?FeatureCode=" + rowFeatureRelation.FeatureTypeChild.Id;
                                    attMenuFeature.attribute1 = string.Empty;
                                    attMenuFeature.attribute2 = string.Empty;
                                    attMenuFeature.attribute3 = string.Empty;
                                    menuFeature.attributes = attMenuFeature;

                                    menuFeature.state = "opened";
                                    // Feature nodes are leaves, and children is an empty list
                                    // rather than null.
                                    menuFeature.children = new List<KugiTreeMenuModel>();

                                    listMenuFeature.Add(menuFeature);
                                }
                            }

                            // Assigned even when empty, so a subcategory without features still
                            // carries a list, as does a category without subcategories.
                            menuSubCategory.children = listMenuFeature;
                            listMenuSubCategory.Add(menuSubCategory);
                        }
                    }

                    menuCategory.children = listMenuSubCategory;
                    listMenu.Add(menuCategory);
                }
            }

            return listMenu;
        }
    }
}
