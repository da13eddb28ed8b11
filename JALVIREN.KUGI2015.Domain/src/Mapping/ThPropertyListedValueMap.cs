/*
 * Maps ThPropertyListedValue to iso.th_propertylistedvalue. Every column is declared not-nullable,
 * so each property, including Code and IdPropertyType, must be set before an insert.
 */
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class ThPropertyListedValueMap : ClassMap<ThPropertyListedValue>
    {

        public ThPropertyListedValueMap()
        {
            Schema("iso");
            Table("th_propertylistedvalue");
            LazyLoad();
            Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.Code).Column("code").Length(254).Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            // IdPropertyType is a plain 254-character string rather than a reference, so no
            // property-type object is loaded with it.
            Map(x => x.IdPropertyType).Column("id_propertytype").Length(254).Not.Nullable();
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }

    }
}
