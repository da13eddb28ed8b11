/*
 * Defines a feature-type entity and its Fluent NHibernate mapping to the iso.th_fc_featuretype
 * table. Identity rests solely on the string Id, which the application assigns. Equality and
 * hashing both use that Id.
 */
using System;
using System.Collections.Generic;
using FluentNHibernate.Mapping;
using FluentNHibernate.Conventions.Helpers;
using FluentNHibernate;
namespace JALVIREN.KUGI2015.Domain.Mapping
{
	public class ThFcFeatureType
	{
		public ThFcFeatureType()
		{
		}

		public virtual string Id { get; set; }
		public virtual string Name { get; set; }
		public virtual string Code { get; set; }
		public virtual string IdDefinitionReference { get; set; }
		public virtual string TypeName { get; set; }
		public virtual string Definition { get; set; }
		public virtual bool? IsAbstract { get; set; }
		public virtual string Aliases { get; set; }
		public virtual int ProposalType { get; set; }
		public virtual int ProposalStatus { get; set; }
		public virtual DateTime ProposalDate { get; set; }
		public virtual string IdUser { get; set; }

		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			var t = obj as ThFcFeatureType;
			if (t == null) return false;

			// Only Id is compared, so two instances with the same Id are equal even when other
			// fields differ. A null Id on this instance makes this line throw, so Id must be set
			// first.
			return Id.Equals(t.Id);
		}
		
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
	
	public class ThFcFeatureTypeMap : ClassMap<ThFcFeatureType>
	{
	    public ThFcFeatureTypeMap()
	    {
	    	Schema("iso");
	        Table("th_fc_featuretype");
	        // LazyLoad lets NHibernate hand out proxies, which is why every entity member is
	        // virtual.
	        LazyLoad();
	
	        // Assigned means NHibernate never generates the key, so callers must set Id, up to 36
	        // characters, before saving.
	        Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
			Map(x => x.Name).Column("name").Length(254);
			// Code, the three proposal columns and id_user are declared not null in the schema.
			Map(x => x.Code).Column("code").Not.Nullable().Length(254);
			Map(x => x.IdDefinitionReference).Column("id_definitionreference").Length(254);
			Map(x => x.TypeName).Column("typename").Length(254);
			Map(x => x.IsAbstract).Column("isabstract");
			Map(x => x.Definition).Column("definition").Length(254);
			Map(x => x.Aliases).Column("aliases").Length(254);
			Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
			Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
			Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
			Map(x => x.IdUser).Column("id_user").Not.Nullable().Length(36);
		}
	}
}
