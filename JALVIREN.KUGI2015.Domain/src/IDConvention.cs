/*
 * Names the identifier column of each entity from the FcFeatureCatalogue assembly after its type
 * plus "ID", so an entity Foo gets column FooID; string identifiers also keep their inspected
 * length and are mapped as AnsiString.
 */
using System;
using FluentNHibernate;
using FluentNHibernate.Conventions;
using JALVIREN.KUGI2015.Domain.Mapping;
using FluentNHibernate.Conventions.Inspections;

namespace JALVIREN.KUGI2015.Domain
{
	public class IDConvention : FluentNHibernate.Conventions.IIdConvention, IIdConventionAcceptance
{
public void Apply(FluentNHibernate.Conventions.Instances.IIdentityInstance instance)
{
instance.Column(instance.EntityType.Name + "ID");
// The string handling only runs when the instance is the concrete IdentityInspector; any other
// instance gets just the column name.
if (instance is FluentNHibernate.Conventions.Inspections.IdentityInspector)
{
var asIdentityInspector = instance as FluentNHibernate.Conventions.Inspections.IdentityInspector;
if (asIdentityInspector.Type == typeof(string))
{

var asIdentityInstance = instance as FluentNHibernate.Conventions.Instances.IdentityInstance;
asIdentityInstance.Length(asIdentityInspector.Length);
asIdentityInstance.CustomType("AnsiString");
}
}
}

public void Accept(FluentNHibernate.Conventions.AcceptanceCriteria.IAcceptanceCriteria<FluentNHibernate.Conventions.Inspections.IIdentityInspector> criteria)
{
criteria.Expect(x => x.EntityType.Assembly == typeof(FcFeatureCatalogue).Assembly);
}
}
}
