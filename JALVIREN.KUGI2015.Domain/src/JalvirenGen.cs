using System;
using System.Linq;
using FluentNHibernate;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using FluentNHibernate.Automapping;
using FluentNHibernate.Conventions;
using FluentNHibernate.Conventions.Helpers;
using JALVIREN.KUGI2015.Domain.Mapping;
using Infrastructure.Data.NHibernate.FluentNHibernate;
using Infrastructure.Core.DomainModel;

namespace JALVIREN.KUGI2015.Domain
{
	/// <summary>
	/// Configurator for constructing the custom AutoPersistenceModel objects
	/// </summary>
	public class JalvirenGen : IAutoPersistenceModelGenerator
{
/// <summary>
/// Key of the session configuration that SessionScope binds this generator to
/// </summary>
public const string NhSessionKey = "nhibernate.session.jalviren.kugi2015";



/// <summary>
/// Only classes that implement IEntityWithTypedId&lt;&gt; are automapped. Plain classes such as
/// TxCategory and TxAttribute are skipped here.
/// </summary>
protected bool GetAutoMappingFilter(Type t)
{
// simple filter for mapping all classes that implement the IEntityWithTypedId<> interface
return t.GetInterfaces().Any(
x => x.IsGenericType &&
x.GetGenericTypeDefinition() == typeof(IEntityWithTypedId<>));
}

public AutoPersistenceModel Generate()
{
var mappings = new AutoPersistenceModel()
.AddEntityAssembly(typeof(FcFeatureCatalogue).Assembly)
.Where(GetAutoMappingFilter)
.Conventions.AddFromAssemblyOf<ClassConventions>()
.UseOverridesFromAssemblyOf<FcFeatureCatalogueMap>();
return mappings;
}

/// <summary>
/// True for Entity or a closed EntityWithTypedId&lt;&gt;. These are the shared base types, not
/// mapped entities in their own right.
/// </summary>
protected bool IsBaseTypeConvention(Type arg)
{
var isEntity = arg == typeof(Entity);
var isEntityWithId = arg.IsGenericType && (arg.GetGenericTypeDefinition() == typeof(EntityWithTypedId<>));
return isEntity || isEntityWithId;
}
}
}
