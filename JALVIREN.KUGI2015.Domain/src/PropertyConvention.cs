/*
 * Sends every mapped property whose type is exactly string to the database as AnsiString, the
 * non-Unicode string type, in place of NHibernate's default Unicode string.
 */
using FluentNHibernate;
using FluentNHibernate.Conventions;

namespace JALVIREN.KUGI2015.Domain
{
	public class PropertyConvention : FluentNHibernate.Conventions.IPropertyConvention, IPropertyConventionAcceptance
{
public void Apply(FluentNHibernate.Conventions.Instances.IPropertyInstance instance)
{
instance.CustomType("AnsiString");
}

public void Accept(FluentNHibernate.Conventions.AcceptanceCriteria.IAcceptanceCriteria<FluentNHibernate.Conventions.Inspections.IPropertyInspector> criteria)
{
criteria.Expect(x => x.Property.PropertyType == typeof(string));
}
}
}
