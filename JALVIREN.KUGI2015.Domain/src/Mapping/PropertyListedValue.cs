/*
 * Maps the iso.propertylistedvalue table, whose rows are identified only by a pair of a listed
 * value and a property type. PropertyListedValuePk holds that pair and defines equality over it.
 * PropertyListedValue uses the pair as its whole identity, and PropertyListedValueMap binds the
 * two parts to the code and id_propertytype columns.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    using FluentNHibernate.Mapping;
    using System;
    using Infrastructure.Core.DomainModel;

    /// <summary>
    /// Property listed value (iso code).
    /// </summary>
    public class PropertyListedValuePk
    {
        public PropertyListedValuePk() { }
        /// <summary>
        /// listed value.
        /// </summary>
        public virtual DataTypeFcListedValue ListedValue { get; set; }


        public virtual FcPropertyType PropertyType { get; set; }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            PropertyListedValuePk t = obj as PropertyListedValuePk;
            if (t == null) return false;

            // Two keys match only when both the listed value and the property type are equal, so
            // neither part of this key may be null.
            return this.ListedValue.Equals(t.ListedValue)
                && this.PropertyType.Equals(t.PropertyType);
        }

        public override int GetHashCode()
        {
            // Hashes the two part ids joined by a bar, e.g. ListedValue.Id "A" and PropertyType.Id
            // 7 give the string "A|7".
            return (this.ListedValue.Id + "|" + this.PropertyType.Id).GetHashCode();
        }
    }

    public class PropertyListedValue : EntityWithTypedId<PropertyListedValuePk>
    {
        protected PropertyListedValue() { }

        public PropertyListedValue(PropertyListedValuePk id)
        {
            Id = id;
        }
    }

    public class PropertyListedValueMap : ClassMap<PropertyListedValue>
    {
        public PropertyListedValueMap()
        {
            Schema("iso");
            Table("propertylistedvalue");
            LazyLoad();

            // The key has no generated value, so both references must be set on the key passed to
            // the constructor.
            CompositeId()
                    .ComponentCompositeIdentifier(x => x.Id)
                    .KeyReference(c => c.Id.ListedValue, "code")
                    .KeyReference(c => c.Id.PropertyType, "id_propertytype");
        }
    }

}
