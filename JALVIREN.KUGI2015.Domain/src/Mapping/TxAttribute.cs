/*
 * Holds one row of iso.tx_attribute: an attribute keyed by an assigned string Id of up to 36
 * characters, with the ids and codes of its category, sub-category and feature, definition source
 * fields and proposal bookkeeping. Two TxAttribute objects are equal when their Ids are equal, and
 * TxAttributeMap binds each property to a fixed column with explicit lengths.
 */
using System;
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
	public class TxAttribute
{
public TxAttribute()
{
}

public virtual string Id { get; set; }
public virtual string CategoryId { get; set; }
public virtual string CategoryCode { get; set; }
public virtual string SubCategoryId { get; set; }
public virtual string SubCategoryCode { get; set; }
public virtual string FeatureId { get; set; }
public virtual string FeatureCode { get; set; }
public virtual string Definition { get; set; }
/// <summary>
/// Nullable, so a missing cardinality stays null instead of reading as 0.
/// </summary>
public virtual int? Cardinality { get; set; }
public virtual string Code { get; set; }
public virtual string ValueMeasurementUnit { get; set; }
public virtual string ValueType { get; set; }
public virtual string DefsrcDate { get; set; }
public virtual string DefsrcDateType { get; set; }
public virtual string DefsrcEdition { get; set; }
public virtual string DefsrcOrganisationName { get; set; }
public virtual string DefsrcRole { get; set; }
public virtual string DefsrcOtherCitationDetails { get; set; }
/// <summary>
/// These proposal fields are value types mapped Not.Nullable; a new instance holds 0, 0 and
/// DateTime.MinValue until they are set.
/// </summary>
public virtual int ProposalType { get; set; }
public virtual int ProposalStatus { get; set; }
public virtual DateTime ProposalDate { get; set; }
public virtual string IdUser { get; set; }


/// <summary>
/// Equality and hashing depend on Id alone, and both call methods on it, so Id must be non-null
/// before either is used.
/// </summary>
public override bool Equals(object obj)
{
if (obj == null) return false;
TxAttribute t = obj as TxAttribute;
if (t == null) return false;

return (Id.Equals(t.Id));
}

public override int GetHashCode()
{

return (Id).GetHashCode();
}
}

public class TxAttributeMap : ClassMap<TxAttribute>
{
public TxAttributeMap()
{
Schema("iso");
Table("tx_attribute");
LazyLoad();
// With the Assigned generator NHibernate creates no key, so callers set Id, at most 36 characters,
// before saving.
Id(x => x.Id).GeneratedBy.Assigned().Column("attribute_id").Length(36);
Map(x => x.CategoryId).Column("category_id").Length(36);
Map(x => x.CategoryCode).Column("category_code").Length(254);
Map(x => x.SubCategoryId).Column("sub_category_id").Length(36);
Map(x => x.SubCategoryCode).Column("sub_category_code").Length(254);
Map(x => x.FeatureId).Column("feature_id").Length(36);
Map(x => x.FeatureCode).Column("feature_code").Length(254);
Map(x => x.Definition).Column("definition").Length(254);
// Cardinality is an int column, so it takes no length.
Map(x => x.Cardinality).Column("cardinality");
Map(x => x.Code).Column("code").Length(254);
Map(x => x.ValueMeasurementUnit).Column("valuemeasurementunit").Length(254);
Map(x => x.ValueType).Column("valuetype").Length(254);
Map(x => x.DefsrcDate).Column("defsrc_date").Length(254);
Map(x => x.DefsrcDateType).Column("defsrc_date_type").Length(254);
Map(x => x.DefsrcEdition).Column("defsrc_edition").Length(254);
Map(x => x.DefsrcOrganisationName).Column("defsrc_organisation_name").Length(254);
Map(x => x.DefsrcRole).Column("defsrc_role").Length(254);
Map(x => x.DefsrcOtherCitationDetails).Column("defsrc_other_citation_details").Length(254);
Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
// IdUser is the only string column here that is required.
Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
}
}

}
