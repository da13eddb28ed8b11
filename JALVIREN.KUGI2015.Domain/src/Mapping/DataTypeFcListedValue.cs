/*
 * Maps rows of iso.__datatype__fc_listedvalue to an entity keyed by its assigned code, linked to a
 * definition reference and to the PropertyListedValue rows that carry the same code. Equality and
 * hashing use only Id, so two instances with one code count as the same value in sets and
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using FluentNHibernate.Mapping;
using FluentNHibernate.Conventions.Helpers;
using FluentNHibernate;
namespace JALVIREN.KUGI2015.Domain.Mapping
{
	public class DataTypeFcListedValue
	{
		public virtual string Id { get; set; }
		public virtual string Label { get; set; }
		public virtual FcDefinitionReference DefinitionReference { get; set; }
		public virtual string Definition { get; set; }
		public virtual IList<PropertyListedValue> ListedValues { get; set; }
		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			var t = obj as DataTypeFcListedValue;
			if (t == null) return false;

			return Id.Equals(t.Id);
		}
		
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
	
	public class DataTypeFcListedValueMap : ClassMap<DataTypeFcListedValue>
	{
	    public DataTypeFcListedValueMap()
	    {
	    	Schema("iso");
	        Table("__datatype__fc_listedvalue");
	        LazyLoad();
	
	        Id(x => x.Id).GeneratedBy.Assigned().Column("code").Length(254);
			Map(x => x.Label).Column("label").Length(254);
			References(x => x.DefinitionReference).Column("id_definitionreference");
			Map(x => x.Definition).Column("definition").Length(254);
			// Inverse leaves the code column to each PropertyListedValue's own mapping, and
			// Cascade.All passes saves and deletes of this value on to those rows.
			HasMany<PropertyListedValue>(x => x.ListedValues).KeyColumn("code").Inverse().Cascade.All();

		}
	}
}
