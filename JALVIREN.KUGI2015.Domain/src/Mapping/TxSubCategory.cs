using System;
using System.Collections.Generic;
using FluentNHibernate.Mapping;
using FluentNHibernate.Conventions.Helpers;
using FluentNHibernate;
namespace JALVIREN.KUGI2015.Domain.Mapping
{
	public class TxSubCategory
	{
		public TxSubCategory()
		{
		}

		public virtual string Id { get; set; }
		public virtual string CategoryId { get; set; }
		public virtual string CategoryCode { get; set; }
		public virtual string Name { get; set; }
		public virtual string TypeName { get; set; }
		public virtual string Definition { get; set; }
		public virtual bool? IsAbstract { get; set; }
		public virtual string Aliases { get; set; }
		public virtual string DefsrcDate { get; set; }
		public virtual string DefsrcDateType { get; set; }
		public virtual string DefsrcEdition { get; set; }
		public virtual string DefsrcOrganisationName { get; set; }
		public virtual string DefsrcRole { get; set; }
		public virtual string DefsrcOtherCitationDetails { get; set; }
		public virtual int ProposalType { get; set; }
		public virtual int ProposalStatus { get; set; }
		public virtual DateTime ProposalDate { get; set; }
		public virtual string IdUser { get; set; }

		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			var t = obj as TxSubCategory;
			if (t == null) return false;

			return Id.Equals(t.Id);
		}
		
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
	
	public class TxSubCategoryMap : ClassMap<TxSubCategory>
	{
	    public TxSubCategoryMap()
	    {
	    	Schema("iso");
	        Table("tx_sub_category");
	        LazyLoad();
	
	        // The key column is sub_category_id, not id, and NHibernate never fills it in; set Id
	        // before saving.
	        Id(x => x.Id).GeneratedBy.Assigned().Column("sub_category_id").Length(36);
			Map(x => x.CategoryId).Column("category_id").Length(36);
			Map(x => x.CategoryCode).Column("category_code").Length(254);
			Map(x => x.Name).Column("name").Length(254);
			Map(x => x.TypeName).Column("typename").Length(254);
			// A null isabstract column loads as null, not false.
			Map(x => x.IsAbstract).Column("isabstract");
			Map(x => x.Definition).Column("definition").Length(254);
			Map(x => x.Aliases).Column("aliases").Length(254);
			// The source date is stored as text of up to 254 characters, not as a date, so no date
			// format is checked here.
			Map(x => x.DefsrcDate).Column("defsrc_date").Length(254);
			Map(x => x.DefsrcDateType).Column("defsrc_date_type").Length(254);
			Map(x => x.DefsrcEdition).Column("defsrc_edition").Length(254);
			Map(x => x.DefsrcOrganisationName).Column("defsrc_organisation_name").Length(254);
			Map(x => x.DefsrcRole).Column("defsrc_role").Length(254);
			Map(x => x.DefsrcOtherCitationDetails).Column("defsrc_other_citation_details").Length(254);
			// Maps iso.tx_sub_category rows to flat sub-category records that carry a proposal
			// type, status, date and user. The parent category is held twice, as CategoryId and
			// CategoryCode strings, and the definition source's date, date type, edition,
			// organisation, role and citation are held in Defsrc text columns, so loading a row
			// loads no other entity. The key is assigned, 36 characters long, and alone decides
			// Equals and GetHashCode.
			Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
			Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
			Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
			// IdUser is mapped as not nullable, so it has to be given before saving.
			Map(x => x.IdUser).Column("id_user").Not.Nullable().Length(36);
		}
	}
}
