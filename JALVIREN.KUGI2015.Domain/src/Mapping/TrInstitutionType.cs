/*
 * Maps the institution types in iso.tr_institution_type, each with a description and a list of the
 * institutions that carry its key. The list is the inverse side of a one-to-many link, so the
 * id_institution_type column on the institution rows decides which institutions belong to a type.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using FluentNHibernate.Mapping;
    using FluentNHibernate.Conventions;

    #endregion

    public class TrInstitutionType
    {
        #region Field

        string id;
        string description;
        IList<TmInstitution> institutions;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts with an empty list so that code can add institutions to a new type without
        /// checking for null. NHibernate sets its own collection when it loads a type.
        /// </summary>
        public TrInstitutionType() 
        {
            Institutions = new List<TmInstitution>();
        }

        #endregion

        #region Property

        public virtual string Id
        {
            get { return id; }
            set { id = value; }
        }

        public virtual string Description
        {
            get { return description; }
            set { description = value; }
        }

        public virtual IList<TmInstitution> Institutions
        {
            get { return institutions; }
            set { institutions = value; }
        }

        #endregion

        public override bool Equals(object obj) 
        {
                if (obj == null) return false;

                TrInstitutionType t = obj as TrInstitutionType;

                if (t == null) return false;
                
                return Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
                return Id.GetHashCode();
        }
    }

    public class TrInstitutionTypeMap : ClassMap<TrInstitutionType> 
    {
        public TrInstitutionTypeMap() 
        {
            Schema("iso");

            Table("tr_institution_type");

            LazyLoad();

            Id(x => x.Id).GeneratedBy.Assigned().Column("id_institution_type").Length(36);
            Map(x => x.Description).Column("description").Length(254).Not.Nullable();
            // The collection is Inverse and has no cascade, so saving or deleting a type writes
            // nothing for its institutions. Each institution must be saved on its own.
            HasMany(x => x.Institutions).KeyColumn("id_institution_type").Inverse();
        }
    }
}
