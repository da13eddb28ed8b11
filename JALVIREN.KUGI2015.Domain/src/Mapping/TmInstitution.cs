/*
 * Maps an institution record in iso.tm_institution, with its institution type, address, contact
 * details and contact person. TmInstitution compares by Id alone and starts with an empty Users
 * list. TmInstitutionMap binds the scalar fields to length-limited columns, loads the type through
 * the id_institution_type foreign key and loads Users as the rows keyed by id_institution.
 * Class-level lazy loading makes NHibernate hand out proxies, which need the properties to be
 * virtual.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    using FluentNHibernate.Mapping;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Infrastructure.Core.DomainModel;

    public class TmInstitution
    {
        /// <summary>
        /// Starts Users as an empty list, so a new institution can have users added before any
        /// database load.
        /// </summary>
        public TmInstitution()
        {
            Users = new List<TmUser>();
        }
        /// <summary>
        /// Id record.
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// Id instansi (table tr_institution_type).
        /// </summary>
        public virtual TrInstitutionType InstitutionType { get; set; }

        /// <summary>
        /// Nama instansi.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// address 1.
        /// </summary>
        public virtual string Address1 { get; set; }

        /// <summary>
        /// address 2.
        /// </summary>
        public virtual string Address2 { get; set; }

        /// <summary>
        /// kota.
        /// </summary>
        public virtual string City { get; set; }

        /// <summary>
        /// kode pos.
        /// </summary>
        public virtual string PostalCode { get; set; }

        /// <summary>
        /// telp.
        /// </summary>
        public virtual string TelpHp { get; set; }

        /// <summary>
        /// fax.
        /// </summary>
        public virtual string Fax { get; set; }

        /// <summary>
        /// website or domain name.
        /// </summary>
        public virtual string Website { get; set; }

        /// <summary>
        /// email.
        /// </summary>
        public virtual string Email { get; set; }

        /// <summary>
        /// deskripsi.
        /// </summary>
        public virtual string Description { get; set; }

        /// <summary>
        /// contact_person.
        /// </summary>
        public virtual string ContactPerson { get; set; }

        /// <summary>
        /// jabatan contact_person.
        /// </summary>
        public virtual string ContactPersonRole { get; set; }

        /// <summary>
        /// telp contact_person.
        /// </summary>
        public virtual string ContactPersonTelp { get; set; }
        /// <summary>
        /// Users whose id_institution matches this Id.
        /// </summary>
        public virtual IList<TmUser> Users { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            TmInstitution t = obj as TmInstitution;
            if (t == null) return false;

            // Identity is Id alone, so Id must be assigned before comparing or hashing, and two
            // institutions with the same Id are equal even if their other fields differ.
            return this.Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }

    public class TmInstitutionMap : ClassMap<TmInstitution>
    {
        public TmInstitutionMap()
        {
            Schema("iso");
            Table("tm_institution");
            LazyLoad();
            // The key column is id_institution, not id, and its value is assigned by the caller,
            // up to 36 characters.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id_institution").Length(36);
            // The institution type is stored as the id_institution_type foreign key and loaded as
            // a TrInstitutionType object.
            References<TrInstitutionType>(x => x.InstitutionType).Column("id_institution_type");
            Map(x => x.Name).Column("name").Length(254).Not.Nullable();
            Map(x => x.Address1).Column("address1").Length(254);
            Map(x => x.Address2).Column("address2").Length(254);
            Map(x => x.City).Column("city").Length(100);
            Map(x => x.PostalCode).Column("postal_code").Length(10);
            Map(x => x.TelpHp).Column("telp_hp").Length(50);
            Map(x => x.Fax).Column("fax").Length(50);
            Map(x => x.Website).Column("website").Length(100);
            Map(x => x.Email).Column("email").Length(50);
            Map(x => x.Description).Column("description").Length(254);
            Map(x => x.ContactPerson).Column("contact_person").Length(254);
            Map(x => x.ContactPersonRole).Column("contact_person_role").Length(254);
            Map(x => x.ContactPersonTelp).Column("contact_person_telp").Length(50);
            // Inverse means NHibernate does not write id_institution when this list changes, so
            // adding a TmUser here alone does not link it in the database.
            HasMany(x => x.Users)
                .KeyColumn("id_institution")
                .Inverse();
        }
    }
}
