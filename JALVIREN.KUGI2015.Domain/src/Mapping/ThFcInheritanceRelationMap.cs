/*
 * Maps ThFcInheritanceRelation to iso.th_fc_inheritancerelation. The feature codes are kept as
 * plain string columns, so NHibernate loads no feature-type objects for them.
 */
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class ThFcInheritanceRelationMap : ClassMap<ThFcInheritanceRelation>
    {

        public ThFcInheritanceRelationMap()
        {
            Schema("iso");
            Table("th_fc_inheritancerelation");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
            Map(x => x.Code).Column("code").Length(254);
            Map(x => x.FcCode).Column("fc_code").Length(254);
            // Besides the key, the only required columns are this relation identifier, the three
            // proposal fields and IdUser.
            Map(x => x.IdInheritanceRelation).Column("id_inheritancerelation").Length(254).Not.Nullable();
            Map(x => x.Description).Column("description").Length(254);
            Map(x => x.UniqueInstance).Column("uniqueinstance").Length(254);
            // int.MaxValue lifts the size cap that the other text columns have at 254 characters.
            Map(x => x.Name).Column("name").Length(int.MaxValue);
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }

    }
}
