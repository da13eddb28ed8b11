/*
 * Maps the iso.tr_relation_attribute_institution link table, whose only identity is a composite
 * key made of a property type and an institution held in TrRelationAttributeInstitutionPk; that
 * key object supplies the value equality and hashing used to compare composite identifiers.
 */
using System;
using FluentNHibernate.Mapping;
using Infrastructure.Data.NHibernate.FluentNHibernate;
using Infrastructure.Core.DomainModel;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
	public class TrRelationAttributeInstitutionPk
{


public virtual FcPropertyType PropertyType { get; set; }
public virtual TmInstitution Institution { get; set; }


public override bool Equals(object obj)
{
if (obj == null) return false;
TrRelationAttributeInstitutionPk t = obj as TrRelationAttributeInstitutionPk;
if (t == null) return false;

return (PropertyType.Equals(t.PropertyType) && Institution.Equals(t.Institution));
}

public override int GetHashCode()
{

// Joins both referenced Ids with a bar and hashes the text, so PropertyType Id 5 with Institution
// Id 7 hashes "5|7"; both references must be set.
return (PropertyType.Id + "|" + Institution.Id).GetHashCode();
}
}
public class TrRelationAttributeInstitution : EntityWithTypedId<TrRelationAttributeInstitutionPk>
{


protected TrRelationAttributeInstitution()
{
}

public TrRelationAttributeInstitution(TrRelationAttributeInstitutionPk id)
{
this.Id = id;
}
}

public class TrRelationAttributeInstitutionMap : ClassMap<TrRelationAttributeInstitution>
{
public TrRelationAttributeInstitutionMap()
{

Schema("iso");
Table("tr_relation_attribute_institution");
LazyLoad();
CompositeId().ComponentCompositeIdentifier(x => x.Id).KeyReference(c => c.Id.PropertyType, "id_propertytype").KeyReference(c => c.Id.Institution, "id_institution");

}

}

}
