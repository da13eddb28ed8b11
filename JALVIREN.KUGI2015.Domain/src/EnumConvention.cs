/*
 * Makes each mapped property whose type is an enum use that enum type itself as its NHibernate
 * custom type; Accept picks the enum properties and Apply passes each property's own type.
 */
using FluentNHibernate;
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Instances;
using FluentNHibernate.Conventions.Inspections;

namespace JALVIREN.KUGI2015.Domain
{
/// <summary>
/// Convention applied to enum types
/// </summary>
public class EnumConvention : IUserTypeConvention
{
		public void Accept(FluentNHibernate.Conventions.AcceptanceCriteria.IAcceptanceCriteria<IPropertyInspector> criteria)
		{
				criteria.Expect(x => x.Property.PropertyType.IsEnum);
		}
		public void Apply(FluentNHibernate.Conventions.Instances.IPropertyInstance instance)
		{
				instance.CustomType(instance.Property.PropertyType);
		}
}
}
