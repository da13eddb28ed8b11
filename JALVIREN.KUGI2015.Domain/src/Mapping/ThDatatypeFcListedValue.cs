/*
 * Maps a listed-value row of iso.th_datatype_fc_listedvalue that carries a proposal, with its
 * type, status, date and user beside the value's code, label and definition. Unlike
 * DataTypeFcListedValue it has its own assigned 36-character Id apart from Code, and the
 * definition reference is a plain string rather than a loaded entity, so loading a row loads
 * nothing else.
 */
using System;
using System.Collections.Generic;
using FluentNHibernate.Mapping;
using FluentNHibernate.Conventions.Helpers;
using FluentNHibernate;
namespace JALVIREN.KUGI2015.Domain.Mapping
{
	public class ThDatatypeFcListedValue
	{
		public ThDatatypeFcListedValue()
		{
		}

		public virtual string Id { get; set; }
		public virtual string Label { get; set; }
		public virtual string Code { get; set; }
		public virtual string IdDefinitionReference { get; set; }
		public virtual int ProposalType { get; set; }
		public virtual int ProposalStatus { get; set; }
		public virtual DateTime ProposalDate { get; set; }
		public virtual string Definition { get; set; }
		public virtual string IdUser { get; set; }

		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			var t = obj as ThDatatypeFcListedValue;
			if (t == null) return false;

			return Id.Equals(t.Id);
		}
		
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
	
	public class ThDatatypeFcListedValueMap : ClassMap<ThDatatypeFcListedValue>
	{
	    public ThDatatypeFcListedValueMap()
	    {
	    	Schema("iso");
	        Table("th_datatype_fc_listedvalue");
	        LazyLoad();
	
	        // Assigned means NHibernate never generates the key; it must be set before saving, and
	        // Equals and GetHashCode both depend on it.
	        Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
			Map(x => x.IdDefinitionReference).Column("id_definitionreference").Length(254);
			Map(x => x.Label).Column("label").Length(254);
			// Code, the proposal fields and IdUser are the columns that may not be null.
			Map(x => x.Code).Column("code").Not.Nullable().Length(254);
			Map(x => x.Definition).Column("definition").Length(254);
			Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
			Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
			Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
			Map(x => x.IdUser).Column("id_user").Not.Nullable().Length(36);
		}
	}
}
