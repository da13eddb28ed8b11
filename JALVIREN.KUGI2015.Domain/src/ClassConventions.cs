/*
 * Gives every automapped class whose type lives in the same assembly as FcFeatureCatalogue a table
 * named exactly after its type, so an entity Foo maps to table Foo.
 */
using FluentNHibernate;
using FluentNHibernate.Conventions;
using JALVIREN.KUGI2015.Domain.Mapping;

namespace JALVIREN.KUGI2015.Domain
{
	public class ClassConventions : FluentNHibernate.Conventions.IClassConvention, IClassConventionAcceptance
{
public void Apply(FluentNHibernate.Conventions.Instances.IClassInstance instance)
{
instance.Table(instance.EntityType.Name);
}

public void Accept(FluentNHibernate.Conventions.AcceptanceCriteria.IAcceptanceCriteria<FluentNHibernate.Conventions.Inspections.IClassInspector> criteria)
{
criteria.Expect(x => x.EntityType.Assembly == typeof(FcFeatureCatalogue).Assembly);
}
}
}
