using System;
using System.Collections.Generic;
using FluentNHibernate.Mapping;
using FluentNHibernate.Conventions.Helpers;
using FluentNHibernate;
namespace JALVIREN.KUGI2015.Domain.Mapping
{
	/// <summary>
	/// A proposal row for a feature type; it holds plain ids instead of references so a proposal
	/// can exist before the referenced entries do.
	/// </summary>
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

			// Equality and hashing use only Id, which throws if Id is null; since Id is assigned,
			// set it before the entity goes into a set, dictionary or session, and never change it
			// afterwards.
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
	        LazyLoad();
	
	        // Assigned generator: NHibernate never creates this 36-character id, so the caller
	        // supplies it, and a repeated id collides with the existing row.
	        Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
			Map(x => x.Name).Column("name").Length(254);
			// Code is required here, unlike Name and TypeName, which may be null.
			Map(x => x.Code).Column("code").Not.Nullable().Length(254);
			Map(x => x.IdDefinitionReference).Column("id_definitionreference").Length(254);
			Map(x => x.TypeName).Column("typename").Length(254);
			Map(x => x.IsAbstract).Column("isabstract");
			Map(x => x.Definition).Column("definition").Length(254);
			Map(x => x.Aliases).Column("aliases").Length(254);
			// ProposalType, ProposalStatus, ProposalDate and IdUser are not nullable; an unset
			// DateTime saves as DateTime.MinValue instead of failing, so set the date explicitly.
			Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
			Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
			Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
			Map(x => x.IdUser).Column("id_user").Not.Nullable().Length(36);
		}
	}
	
	/// <summary>
	/// A proposal row for a listed value, kept apart from the approved DataTypeFcListedValue.
	/// </summary>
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
	
	        Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
			Map(x => x.IdDefinitionReference).Column("id_definitionreference").Length(254);
			Map(x => x.Label).Column("label").Length(254);
			Map(x => x.Code).Column("code").Not.Nullable().Length(254);
			Map(x => x.Definition).Column("definition").Length(254);
			Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
			Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
			Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
			Map(x => x.IdUser).Column("id_user").Not.Nullable().Length(36);
		}
	}
	
	/// <summary>
	/// An approved listed value, identified by its code and linked to its definition reference.
	/// </summary>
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
	
	        // The "code" column doubles as the identifier and as the key the ListedValues
	        // collection joins on, so the code must be unique within the table and set before
	        // saving.
	        Id(x => x.Id).GeneratedBy.Assigned().Column("code").Length(254);
			Map(x => x.Label).Column("label").Length(254);
			References(x => x.DefinitionReference).Column("id_definitionreference");
			Map(x => x.Definition).Column("definition").Length(254);
			// Inverse with Cascade.All: each PropertyListedValue must carry the link itself, and
			// deleting this value deletes its listed values too.
			HasMany<PropertyListedValue>(x => x.ListedValues).KeyColumn("code").Inverse().Cascade.All();

		}
	}
	
	/// <summary>
	/// An approved feature type whose identifier is its code, linked to its catalogue, bindings and
	/// inheritance relations.
	/// </summary>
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
	
	        // The identifier is the "code" column, not a surrogate key, so Bindings and
	        // InheritanceRelationParents join on it; changing a feature type's code means
	        // rewriting those child rows, and Assigned means the caller must set it before saving.
	        Id(x => x.Id).GeneratedBy.Assigned().Column("code").Length(254);
			// The catalogue foreign key is the "name" column, so FcFeatureCatalogue must be keyed
			// by that value.
			References(x => x.FeatureCatalogue).Column("name");
			References(x => x.DefinitionReference).Column("id_definitionreference");
			Map(x => x.TypeName).Column("typename").Length(254);
			Map(x => x.Definition).Column("definition").Length(254);
			Map(x => x.IsAbstract).Column("isabstract");
			Map(x => x.Aliases).Column("aliases").Length(254);
			// Inverse means the FcBinding side owns the foreign key, so adding to this list alone
			// writes nothing; the child's own reference must be set. Cascade.All also deletes the
			// bindings when the feature type is deleted.
			HasMany<FcBinding>(x => x.Bindings).KeyColumn("code").Inverse().Cascade.All();
			HasMany<FcInheritanceRelation>(x => x.InheritanceRelationParents).KeyColumn("code").Inverse().Cascade.All();
			// Children and parents both hold FcInheritanceRelation but join on different columns
			// ("fc__code" here, "code" above); swapping the key columns silently swaps the
			// direction of inheritance.
			HasMany<FcInheritanceRelation>(x => x.InheritanceRelationChilds).KeyColumn("fc__code").Inverse().Cascade.All();

		}
	}
	
	/// <summary>
	/// A proposed sub-category; the Defsrc fields hold the definition source's citation as free
	/// text up to 254 characters, dates included.
	/// </summary>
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
	
	        // The primary key column is "sub_category_id", not "id" as in the other proposal
	        // tables.
	        Id(x => x.Id).GeneratedBy.Assigned().Column("sub_category_id").Length(36);
			Map(x => x.CategoryId).Column("category_id").Length(36);
			Map(x => x.CategoryCode).Column("category_code").Length(254);
			Map(x => x.Name).Column("name").Length(254);
			Map(x => x.TypeName).Column("typename").Length(254);
			Map(x => x.IsAbstract).Column("isabstract");
			Map(x => x.Definition).Column("definition").Length(254);
			Map(x => x.Aliases).Column("aliases").Length(254);
			Map(x => x.DefsrcDate).Column("defsrc_date").Length(254);
			Map(x => x.DefsrcDateType).Column("defsrc_date_type").Length(254);
			Map(x => x.DefsrcEdition).Column("defsrc_edition").Length(254);
			Map(x => x.DefsrcOrganisationName).Column("defsrc_organisation_name").Length(254);
			Map(x => x.DefsrcRole).Column("defsrc_role").Length(254);
			Map(x => x.DefsrcOtherCitationDetails).Column("defsrc_other_citation_details").Length(254);
			Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
			Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
			Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
			Map(x => x.IdUser).Column("id_user").Not.Nullable().Length(36);
		}
	}
}
