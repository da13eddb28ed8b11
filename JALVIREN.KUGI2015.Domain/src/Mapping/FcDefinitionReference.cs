/*
 * Maps a definition reference record to iso.fc_definitionreference with Fluent NHibernate. The
 * entity class holds an assigned string key, a link to its definition source, a source identifier
 * and three child lists, and the map class binds each member to a column. Equality and hashing
 * both rest on Id alone, so two instances with the same Id count as one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class FcDefinitionReference
    {
        private string _id;
        private FcDefinitionSource _definitionSource;
        private string _sourceIdentifier;
        /// <summary>
        /// The three lists start as null because the constructor creates none. On load, NHibernate
        /// fills them with its own collections, so code that builds a new entity must assign lists
        /// before adding children.
        /// </summary>
        private IList<DataTypeFcListedValue> _dataTypeFcListedValues;
        private IList<FcFeatureType> _featureTypes;
        private IList<FcPropertyType> _propertyTypes;

        public virtual string Id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        public virtual FcDefinitionSource DefinitionSource
        {
            get { return this._definitionSource; }
            set { this._definitionSource = value; }
        }

        public virtual string SourceIdentifier
        {
            get { return this._sourceIdentifier; }
            set { this._sourceIdentifier = value; }
        }

        public virtual IList<DataTypeFcListedValue> DataTypeFcListedValues
        {
            get { return _dataTypeFcListedValues; }
            set { _dataTypeFcListedValues = value; }
        }

        public virtual IList<FcFeatureType> FeatureTypes
        {
            get { return _featureTypes; }
            set { _featureTypes = value; }
        }

        public virtual IList<FcPropertyType> PropertyTypes
        {
            get { return _propertyTypes; }
            set { _propertyTypes = value; }
        }

        /// <summary>
        /// Equality comparison
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The as cast also accepts lazy proxies, which subclass this type; an object of any
            // other type yields false.
            FcDefinitionReference t = obj as FcDefinitionReference;
            if (t == null)
                return false;

            // Id must be set before comparing, because a null Id throws NullReferenceException
            // here and in GetHashCode.
            return Id.Equals(t.Id);
        }

        /// <summary>
        /// Get hashcode function
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public FcDefinitionReference()
        {
        }
    }

    public class FcDefinitionReferenceMap : ClassMap<FcDefinitionReference>
    {
        public FcDefinitionReferenceMap()
        {
            Schema("iso");
            Table("fc_definitionreference");
            LazyLoad();

            // Assigned means NHibernate never generates the key, so the caller sets Id before
            // saving.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id_definitionreference").Length(254);
            References(x => x.DefinitionSource).Column("id_definitionsource");
            Map(x => x.SourceIdentifier).Column("sourceidentifier").Length(254);

            // Inverse leaves the id_definitionreference column to be written from the child side.
            // Cascade.All carries saves and deletes of this entity on to each child in the list.
            HasMany(x => x.DataTypeFcListedValues).KeyColumn("id_definitionreference")
                .Inverse().Cascade.All();

            HasMany(x => x.FeatureTypes).KeyColumn("id_definitionreference")
                .Inverse().Cascade.All();

            HasMany(x => x.PropertyTypes).KeyColumn("id_definitionreference")
                .Inverse().Cascade.All();
        }
    }
}
