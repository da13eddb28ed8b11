/*
 * Maps TrRelationFeatureInstitution to iso.tr_relation_feature_institution as a pure link table.
 * Its composite key is the foreign-key columns code and id_institution, and it has no other
 * columns.
 */
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class TrRelationFeatureInstitutionMap : ClassMap<TrRelationFeatureInstitution>
    {
        public TrRelationFeatureInstitutionMap()
        {
            Schema("iso");
            Table("tr_relation_feature_institution");
            LazyLoad();
            CompositeId().ComponentCompositeIdentifier(x => x.Id)
                .KeyReference(c => c.Id.FeatureType, "code")
                .KeyReference(c => c.Id.Institution, "id_institution");
        }
    }
}
