/*
 * Maps iso.fc_featuretype rows, keyed by their assigned code, to feature types that belong to a
 * catalogue and a definition reference and own their bindings and inheritance relations. All three
 * collections are inverse with full cascade, so saving or deleting a type carries through to those
 * rows while the rows' own mappings write the key columns. Equality and hash rest on Id alone.
 */
using System;
using System.Collections.Generic;
using FluentNHibernate.Mapping;
using FluentNHibernate.Conventions.Helpers;
using FluentNHibernate;
namespace JALVIREN.KUGI2015.Domain.Mapping
{
	public class FcFeatureType
	{
		public virtual string Id { get; set; }
		public virtual FcFeatureCatalogue FeatureCatalogue { get; set; }
		public virtual FcDefinitionReference DefinitionReference { get; set; }
		public virtual string TypeName { get; set; }
		public virtual string Definition { get; set; }
		public virtual bool? IsAbstract { get; set; }
		public virtual string Aliases { get; set; }
		public virtual IList<FcBinding> Bindings { get; set; }
		public virtual IList<FcInheritanceRelation> InheritanceRelationParents { get; set; }
		public virtual IList<FcInheritanceRelation> InheritanceRelationChilds { get; set; }
		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			var t = obj as FcFeatureType;
			if (t == null) return false;

			return Id.Equals(t.Id);
		}
		
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
	
	public class FcFeatureTypeMap : ClassMap<FcFeatureType>
	{
	    public FcFeatureTypeMap()
	    {
	    	Schema("iso");
	        Table("fc_featuretype");
	        LazyLoad();
	
	        Id(x => x.Id).GeneratedBy.Assigned().Column("code").Length(254);
			// The catalogue's key is held in this table's name column.
			References(x => x.FeatureCatalogue).Column("name");
			References(x => x.DefinitionReference).Column("id_definitionreference");
			Map(x => x.TypeName).Column("typename").Length(254);
			Map(x => x.Definition).Column("definition").Length(254);
			Map(x => x.IsAbstract).Column("isabstract");
			Map(x => x.Aliases).Column("aliases").Length(254);
			HasMany<FcBinding>(x => x.Bindings).KeyColumn("code").Inverse().Cascade.All();
			HasMany<FcInheritanceRelation>(x => x.InheritanceRelationParents).KeyColumn("code").Inverse().Cascade.All();
			// Both lists read fc_inheritancerelation: the one above takes rows whose code column
			// is this type, this one rows whose fc__code is; in the test row TIR-ZA, Z is in code
			// and ZA in fc__code.
			HasMany<FcInheritanceRelation>(x => x.InheritanceRelationChilds).KeyColumn("fc__code").Inverse().Cascade.All();

		}
	}
}
