/*
 * Defines a feature catalogue entity and its FluentNHibernate mapping onto table
 * fc_featurecatalogue in schema iso. Most scalar properties map to a column of the same lowercased
 * name, while the key is stored in column name. The two child collections are joined through their
 * own name column, which holds this catalogue's key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Data;
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class FcFeatureCatalogue
    {
        /// <summary>
        /// Members are virtual so NHibernate can create lazy-loading proxies of this class.
        /// </summary>
        public virtual string Id { get; set; }
        public virtual string Scope { get; set; }
        public virtual string FieldApplication { get; set; }
        public virtual string VersionNumber { get; set; }
        public virtual DateTime? VersionDate { get; set; }
        public virtual string IndividualName { get; set; }
        public virtual string OrganisationName { get; set; }
        public virtual string PhoneVoice { get; set; }
        public virtual string PhoneFacsimile { get; set; }
        public virtual string DeliveryPoint { get; set; }
        public virtual string City { get; set; }
        public virtual string AdministrativeArea { get; set; }
        public virtual string PostalCode { get; set; }
        public virtual string Country { get; set; }
        public virtual string ElectronicMailAddress { get; set; }
        public virtual string Role { get; set; }
        public virtual string FunctionalLanguage { get; set; }
        public virtual IList<FcDefinitionSource> DefinitionSources { get; set; }
        public virtual IList<FcFeatureType> FeatureTypes { get; set; }

        /// <summary>
        /// Equality rests only on Id, so two instances with the same key are equal even if their
        /// other fields differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            var t = obj as FcFeatureCatalogue;
            if (t == null) return false;
            return Id.Equals(t.Id);
        }

        /// <summary>
        /// Uses the Id's hash, so it agrees with Equals and instances behave consistently in sets
        /// and dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

    public class FcFeatureCatalogueMap : ClassMap<FcFeatureCatalogue>
    {
        public FcFeatureCatalogueMap()
        {
            Schema("iso");
            Table("fc_featurecatalogue");
            LazyLoad();
            // Assigned means NHibernate generates no key, so callers must set Id before saving.
            Id(x => x.Id).GeneratedBy.Assigned().Column("name").Length(254);
            Map(x => x.Scope).Column("scope").Length(254);
            Map(x => x.FieldApplication).Column("fieldapplication").Length(254);
            Map(x => x.VersionNumber).Column("versionnumber").Length(254);
            // No length is given here because this column holds a nullable date, not text.
            Map(x => x.VersionDate).Column("versiondate");
            Map(x => x.IndividualName).Column("_individualname").Length(254);
            Map(x => x.OrganisationName).Column("organisationname").Length(254);
            Map(x => x.PhoneVoice).Column("phonevoice").Length(254);
            Map(x => x.PhoneFacsimile).Column("phonefacsimile").Length(254);
            Map(x => x.DeliveryPoint).Column("deliverypoint").Length(254);
            Map(x => x.City).Column("city").Length(254);
            Map(x => x.AdministrativeArea).Column("administrativearea").Length(254);
            Map(x => x.PostalCode).Column("postalcode").Length(254);
            Map(x => x.Country).Column("country").Length(254);
            Map(x => x.ElectronicMailAddress).Column("electronicmailaddress").Length(254);
            Map(x => x.Role).Column("role").Length(254);
            Map(x => x.FunctionalLanguage).Column("functionallanguage").Length(254);
            // Inverse leaves the child side responsible for writing the key column, and
            // Cascade.All passes saves, updates and deletes of the catalogue on to these children.
            HasMany(x => x.DefinitionSources).KeyColumn("name").Inverse().Cascade.All();
            HasMany(x => x.FeatureTypes).KeyColumn("name").Inverse().Cascade.All();
        }
    }
}
