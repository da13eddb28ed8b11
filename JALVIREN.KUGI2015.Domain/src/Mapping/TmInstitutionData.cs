/*
 * Maps a row of iso.tm_institution_data that attaches a keyword, metadata and a description to one
 * institution. TmInstitutionData compares by Id alone. TmInstitutionDataMap binds its text fields
 * to columns of up to 254 characters and links the institution through the id_institution foreign
 * key.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    using FluentNHibernate.Mapping;

    public class TmInstitutionData
    {
        public TmInstitutionData() { }
        /// <summary>
        /// Id record.
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// Id instansi (table tm_institution).
        /// </summary>
        public virtual TmInstitution Institution { get; set; }

        /// <summary>
        /// keyword.
        /// </summary>
        public virtual string Keyword { get; set; }

        /// <summary>
        /// metadata.
        /// </summary>
        public virtual string Metadata { get; set; }

        /// <summary>
        /// deskripsi.
        /// </summary>
        public virtual string Description { get; set; }


        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            TmInstitutionData t = obj as TmInstitutionData;
            if (t == null) return false;

            // Only Id decides equality and the hash, so it must be set before either is used.
            return this.Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }

    public class TmInstitutionDataMap : ClassMap<TmInstitutionData>
    {
        public TmInstitutionDataMap()
        {
            Schema("iso");
            Table("tm_institution_data");
            LazyLoad();
            // The key is assigned by the caller, not generated, and is stored in
            // id_institution_data.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id_institution_data").Length(36);
            // No column here is marked not-null, so the institution link may be absent.
            References<TmInstitution>(x => x.Institution).Column("id_institution");
            Map(x => x.Keyword).Column("keyword").Length(254);
            Map(x => x.Metadata).Column("metadata").Length(254);
            Map(x => x.Description).Column("description").Length(254);
        }
    }

}
