/*
 * Maps the rows of iso.fc_definitionsource to objects through Fluent NHibernate.
 * FcDefinitionSource holds the row's text columns, a many-to-one link to a feature catalogue and a
 * collection of definition references. FcDefinitionSourceMap tells NHibernate which column each
 * property uses. Identity rests only on Id. The application must assign Id before saving, and
 * before the object is compared or hashed.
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
    /// <summary>
    /// Every public member is virtual so that NHibernate can build the lazy proxies that LazyLoad
    /// in the map asks for.
    /// </summary>
    public class FcDefinitionSource
    {
        #region Field

        private string id;
        private FcFeatureCatalogue featureCatalogue;
        private string date;
        private string dateType;
        private string edition;
        private string organisationName;
        private string role;
        private string otherCitationDetails;
        /// <summary>
        /// This is null on a new instance until it is set or until NHibernate fills it on load,
        /// because the constructor creates no list.
        /// </summary>
        private IList<FcDefinitionReference> definitionReferences;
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

        public virtual FcFeatureCatalogue FeatureCatalogue
        {
            get
            {
                return featureCatalogue;
            }
            set
            {
                featureCatalogue = value;
            }
        }

        public virtual string Date
        {
            get
            {
                return date;
            }
            set
            {
                date = value;
            }
        }

        public virtual string DateType
        {
            get
            {
                return dateType;
            }
            set
            {
                dateType = value;
            }
        }

        public virtual string Edition
        {
            get
            {
                return edition;
            }
            set
            {
                edition = value;
            }
        }

        public virtual string OrganisationName
        {
            get
            {
                return organisationName;
            }
            set
            {
                organisationName = value;
            }
        }

        public virtual string Role
        {
            get
            {
                return role;
            }
            set
            {
                role = value;
            }
        }

        public virtual string OtherCitationDetails
        {
            get
            {
                return otherCitationDetails;
            }
            set
            {
                otherCitationDetails = value;
            }
        }
        public virtual IList<FcDefinitionReference> DefinitionReferences
        {
            get
            {
                return definitionReferences;
            }
            set
            {
                definitionReferences = value;
            }
        }

        /// <summary>
        /// Two objects are equal when their Id strings are equal, whatever their other fields hold.
        /// Because the check uses as, a subclass instance such as an NHibernate proxy of the same
        /// row also compares equal. If this object's Id is null, the call throws
        /// NullReferenceException.
        /// </summary>
        public override bool Equals(object obj) 
        {
            if (obj == null) return false;

            FcDefinitionSource t = obj as FcDefinitionSource;

            if (t == null) return false;

            return Id.Equals(t.Id);
        }

        /// <summary>
        /// The hash uses only Id, which keeps it consistent with Equals. If Id changes after the
        /// object is placed in a hash set or dictionary, the object can no longer be found there.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion

        public FcDefinitionSource() { }
    }

    public class FcDefinitionSourceMap : ClassMap<FcDefinitionSource>
    {
        public FcDefinitionSourceMap()
        {
            Schema("iso");

            Table("fc_definitionsource");

            LazyLoad();

            // Assigned means NHibernate generates no key, so Id must be set in code before Save.
            // The column holds at most 254 characters.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id_definitionsource").Length(254);
            // This is a many-to-one link: the row's name column holds the key of the linked
            // feature catalogue.
            References(x => x.FeatureCatalogue).Column("name");
            Map(x => x.Date).Column("date").Length(254);
            Map(x => x.DateType).Column("datetype").Length(254);
            Map(x => x.Edition).Column("edition").Length(254);
            Map(x => x.OrganisationName).Column("organisationname").Length(254);
            Map(x => x.Role).Column("role").Length(254);
            Map(x => x.OtherCitationDetails).Column("othercitationdetails").Length(254);
            // Cascade.All propagates save and delete to the references. The collection is keyed on
            // id_definitionsource, so a reference belongs here when that column on its row
            // equals this source's id.
            HasMany(x => x.DefinitionReferences).KeyColumn("id_definitionsource").Inverse().Cascade.All();
        }
    }
}
