/*
 * Maps the rows of iso.fc_propertytype to FcPropertyType through Fluent NHibernate. Each property
 * type points to one definition reference and owns two child collections, bindings and listed
 * values. The rows in both collections carry an id_propertytype column that points back to this
 * object. Saving or deleting a property type cascades to both collections, and equality and
 * hashing rest on the assigned Id.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using FluentNHibernate.Mapping;
    using FluentNHibernate.Conventions;

    #endregion
    public class FcPropertyType
    {
        #region Fields

        private string id;
        private FcDefinitionReference definitionReference;
        private string memberName;
        private string definition;
        /// <summary>
        /// The type is nullable, so a row with no cardinality loads as null rather than 0.
        /// </summary>
        private int? cardinality;
        /// <summary>
        /// This field and listedValues stay null on a new instance, because no constructor or
        /// initializer creates them.
        /// </summary>
        private IList<FcBinding> bindings;

        private IList<PropertyListedValue> listedValues;
        #endregion

        #region Property

        public virtual string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public virtual FcDefinitionReference DefinitionReference
        {
            get
            {
                return definitionReference;
            }
            set
            {
                definitionReference = value;
            }
        }

        public virtual string MemberName
        {
            get
            {
                return memberName;
            }
            set
            {
                memberName = value;
            }
        }

        public virtual string Definition
        {
            get
            {
                return definition;
            }
            set
            {
                definition = value;
            }
        }

        public virtual int? Cardinality 
        {
            get 
            {
                return cardinality;
            }
            set 
            {
                cardinality = value;
            }
        }

        public virtual IList<FcBinding> Bindings
        {
            get
            {
                return bindings;
            }
            set
            {
                bindings = value;
            }
        }

        public virtual IList<PropertyListedValue> ListedValues
        {
            get
            {
                return listedValues;
            }
            set
            {
                listedValues = value;
            }
        }

        /// <summary>
        /// Compares by Id only. A null Id on this object throws, and subclass instances such as
        /// proxies are accepted.
        /// </summary>
        public override bool Equals(object obj) 
        {
            if (obj == null) return false;

            FcPropertyType t = obj as FcPropertyType;

            if (t == null) return false;

            return Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion

        public FcPropertyType() { }
    }

    public class FcPropertyTypeMap : ClassMap<FcPropertyType>
    {
        public FcPropertyTypeMap()
        {
            Schema("iso");

            Table("fc_propertytype");

            LazyLoad();

            // This is an assigned key: the caller supplies Id, which can be at most 254
            // characters.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id_propertytype").Length(254);
            // This is a many-to-one link through the id_definitionreference column, which holds
            // the key of the definition reference.
            References(x => x.DefinitionReference).Column("id_definitionreference");
            Map(x => x.MemberName).Column("membername").Length(254);
            Map(x => x.Definition).Column("definition").Length(254);
            Map(x => x.Cardinality).Column("cardinality");
            // Because the collection is Inverse, the child's own id_propertytype column decides
            // membership, not this list. Adding a binding here does not write that key by itself.
            // Cascade.All still saves, updates or deletes each binding in the list together with
            // this object.
            HasMany(x => x.Bindings).KeyColumn("id_propertytype").Inverse().Cascade.All();
            // Listed values follow the same rule as bindings: the collection is inverse, uses the
            // same key column and cascades.
            HasMany(x => x.ListedValues).KeyColumn("id_propertytype").Inverse().Cascade.All();
        }
    }
}
