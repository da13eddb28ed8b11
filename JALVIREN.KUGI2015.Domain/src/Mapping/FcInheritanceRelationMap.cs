/*
 * Maps FcInheritanceRelation to iso.fc_inheritancerelation, with both feature types loaded as
 * many-to-one references.
 */
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class FcInheritanceRelationMap : ClassMap<FcInheritanceRelation>
    {

        public FcInheritanceRelationMap()
        {
            Schema("iso");
            Table("fc_inheritancerelation");
            LazyLoad();
            // Assigned means the caller sets Id before saving; NHibernate generates no value.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id_inheritancerelation").Length(254);
            References(x => x.FeatureTypeParent).Column("code");
            // The child reference uses column fc__code, kept apart from the parent's code column.
            References(x => x.FeatureTypeChild).Column("fc__code");
            Map(x => x.Description).Column("description").Length(254);
            Map(x => x.UniqueInstance).Column("uniqueinstance").Length(254);
        }

    }
}
