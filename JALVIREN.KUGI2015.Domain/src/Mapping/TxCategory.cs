/*
 * Holds one row of iso.tx_category, a category keyed by an assigned string Id of up to 36
 * characters, with name, type name, abstract flag, aliases, definition source fields and proposal
 * bookkeeping; TxCategoryMap binds each property to its column, and equality and hashing follow Id
 * alone.
 */
using System;
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
	public class TxCategory
{
public TxCategory()
{
}

public virtual string Id { get; set; }
public virtual string Name { get; set; }
public virtual string TypeName { get; set; }
public virtual string Definition { get; set; }
/// <summary>
/// bool? lets the isabstract column stay unknown instead of defaulting to false.
/// </summary>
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
TxCategory t = obj as TxCategory;
if (t == null) return false;

// Only Id is compared, so two instances loaded separately for the same row are equal; Id must be
// non-null here.
return (Id.Equals(t.Id));
}

public override int GetHashCode()
{

return (Id).GetHashCode();
}
}

public class TxCategoryMap : ClassMap<TxCategory>
{
public TxCategoryMap()
{
Schema("iso");
Table("tx_category");
LazyLoad();
// Assigned ids are never generated by NHibernate; the caller sets a value of up to 36 characters
// before saving.
Id(x => x.Id).GeneratedBy.Assigned().Column("category_id").Length(36);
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
Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
}
}

}
