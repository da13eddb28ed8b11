/*
 * Maps FcBinding to iso.fc_binding, with a composite key built from the two references in
 * FcBindingPk and stored as the foreign-key columns code and id_propertytype.
 */
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class FcBindingMap : ClassMap<FcBinding>
    {
        public FcBindingMap()
        {
            Schema("iso");
            Table("fc_binding");
            LazyLoad();
            CompositeId().ComponentCompositeIdentifier(x => x.Id)
                .KeyReference(c => c.Id.FeatureType, "code")
                .KeyReference(c => c.Id.PropertyType, "id_propertytype");
            Map(x => x.Description).Column("description").Length(254);
        }
    }
}
