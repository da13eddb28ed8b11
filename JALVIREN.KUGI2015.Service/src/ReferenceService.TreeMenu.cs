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
        /// Builds a three-level tree: top-level feature types, their direct children, then the
        /// children of those. Returns an empty list, never null, when no top-level type exists.
        /// Every node is created with state "opened", so the whole tree renders expanded.
        /// </summary>
        public IList<KugiTreeMenuModel> KugiTreeMenuRetrieve()
        {
            using SessionScope scopeFeatureType = new(FlushMode.Never, SessionBehaviour.Transactional);
            // Raw SQL fragment relying on NHibernate's generated root alias "this_". A feature
            // type counts as top level when it never appears as the child column of any
            // inheritance relation. Renaming the alias or the column breaks this filter.
            string sqlString = @"
            not exists ( 
                select 1 
                from iso.fc_inheritancerelation as x 
                where this_.code = x.fc__code 
            )";

            // Expression.Sql inserts the text into the WHERE clause unchanged, so it must stay
            // valid SQL for the mapped table.
            ICriterion filterNotEditor = Expression.Sql(sqlString);
            IList<FcFeatureType> resultObject = null;
            // Ordering by Id keeps the top-level categories in a stable code order across
            // requests.
            resultObject = scopeFeatureType.Session.CreateCriteria<FcFeatureType>()
                .Add(filterNotEditor)
                .AddOrder(Order.Asc("Id"))
                .List<FcFeatureType>();

            List<KugiTreeMenuModel> listMenu = new();
            if (resultObject != null && resultObject.Count > 0)
            {
                foreach (FcFeatureType rowFeatureCatalogue in resultObject)
                {
                    KugiTreeMenuModel menuParent = new();

                    menuParent.id = rowFeatureCatalogue.Id;
                    // The displayed label has the form "code - name" inside an anchor. Id and
                    // TypeName are concatenated without encoding, so any markup in a type name
                    // reaches the page as it stands.
                    menuParent.text = "<a href='index.php?p=DetailCategory&id=" + rowFeatureCatalogue.Id + "'>" + rowFeatureCatalogue.Id + " - " + rowFeatureCatalogue.TypeName + "</a>";
                    KugiTreeMenuAttributeModel attMenuCategory = new();
                    attMenuCategory.url = "kugi/kategori_detail?CategoryCode=" + rowFeatureCatalogue.Id;
                    attMenuCategory.attribute1 = string.Empty;
                    attMenuCategory.attribute2 = string.Empty;
                    // Only category nodes carry their own code in attribute3. Subcategory and
                    // feature nodes leave it empty, so code reading attribute3 can distinguish the
                    // top level.
                    attMenuCategory.attribute3 = rowFeatureCatalogue.Id;
                    menuParent.attributes = attMenuCategory;

                    menuParent.state = "opened";

                    IList<FcInheritanceRelation> resultFcInheritanceRelation = null;
                    // This query runs once per category, and the query below runs once per
                    // subcategory, so the number of database round trips grows with the size of
                    // the tree. It has no explicit ordering, so subcategory order follows whatever
                    // the database returns.
                    resultFcInheritanceRelation = scopeFeatureType.Session.CreateCriteria<FcInheritanceRelation>()
                        .Add(Restrictions.Eq("FeatureTypeParent.Id", rowFeatureCatalogue.Id))
                        .List<FcInheritanceRelation>();

                    List<KugiTreeMenuModel> listMenuCategory = new();
                    if (resultFcInheritanceRelation != null && resultFcInheritanceRelation.Count > 0)
                    {
                        foreach (FcInheritanceRelation rowFcInheritanceRelation in resultFcInheritanceRelation)
                        {
                            KugiTreeMenuModel menuCategory = new();

                            menuCategory.id = rowFcInheritanceRelation.FeatureTypeChild.Id;
                            menuCategory.text = "<a href='index.php?p=DetailSubCategory&id=" + rowFcInheritanceRelation.FeatureTypeChild.Id + "'>" + rowFcInheritanceRelation.FeatureTypeChild.Id + " - " + rowFcInheritanceRelation.FeatureTypeChild.TypeName + "</a>";
                            KugiTreeMenuAttributeModel attMenuCategory1 = new();
                            attMenuCategory1.url = "kugi/subkategori_detail?SubCategoryCode=" + rowFcInheritanceRelation.FeatureTypeChild.Id;
                            attMenuCategory1.attribute1 = string.Empty;
                            attMenuCategory1.attribute2 = string.Empty;
                            attMenuCategory1.attribute3 = string.Empty;
                            menuCategory.attributes = attMenuCategory1;

                            menuCategory.state = "opened";

                            IList<FcInheritanceRelation> resultFcInheritanceRelation1 = null;
                            // Keeps only relations whose child code, trimmed, is longer than two
                            // characters, so shorter codes never appear at the feature level.
                            // "this_" again depends on NHibernate's root alias.
                            resultFcInheritanceRelation1 = scopeFeatureType.Session.CreateCriteria<FcInheritanceRelation>()
                                .Add(Expression.Sql("length(trim(this_.fc__code)) > 2"))
                                .AddOrder(Order.Asc("FeatureTypeParent.Id"))
                                .AddOrder(Order.Asc("FeatureTypeChild.Id"))
                                .Add(Restrictions.Eq("FeatureTypeParent.Id", rowFcInheritanceRelation.FeatureTypeChild.Id))
                                .List<FcInheritanceRelation>();

                            List<KugiTreeMenuModel> listMenuFeature = new();
                            if (resultFcInheritanceRelation1 != null && resultFcInheritanceRelation1.Count > 0)
                            {
                                foreach (FcInheritanceRelation rowFcInheritanceRelation1 in resultFcInheritanceRelation1)
                                {
                                    KugiTreeMenuModel menuFeature = new();

                                    menuFeature.id = rowFcInheritanceRelation1.FeatureTypeChild.Id;
                                    menuFeature.text = "<a href='index.php?p=DetailFeature&id=" + rowFcInheritanceRelation1.FeatureTypeChild.Id + "'>" + rowFcInheritanceRelation1.FeatureTypeChild.Id + " - " + rowFcInheritanceRelation1.FeatureTypeChild.TypeName + "</a>";
                                    KugiTreeMenuAttributeModel attMenuCategory2 = new();
                                    attMenuCategory2.url = "kugi/unsur_detail?FeatureCode=" + rowFcInheritanceRelation1.FeatureTypeChild.Id;
                                    attMenuCategory2.attribute1 = string.Empty;
                                    attMenuCategory2.attribute2 = string.Empty;
                                    attMenuCategory2.attribute3 = string.Empty;
                                    menuFeature.attributes = attMenuCategory2;

                                    menuFeature.state = "opened";
                                    // Features are leaves. Setting an empty list rather than null
                                    // gives the tree a uniform children field on every node.
                                    menuFeature.children = new List<KugiTreeMenuModel>();

                                    listMenuFeature.Add(menuFeature);
                                }
                            }

                            // A subcategory with no features still gets an empty list, not null.
                            menuCategory.children = listMenuFeature;
                            listMenuCategory.Add(menuCategory);
                        }
                    }

                    menuParent.children = listMenuCategory;
                    listMenu.Add(menuParent);
                }
            }

            return listMenu;
        }
    }
}
