namespace JALVIREN.KUGI2015.Domain.Mapping
{
    using FluentNHibernate.Mapping;
    using System;
    using Infrastructure.Core.DomainModel;

    /// <summary>
    /// Entity for a proposed feature in iso.tx_feature, keyed by a string id that the caller
    /// assigns before saving.
    /// </summary>
    public class TxFeature
    {
        public TxFeature() { }
        /// <summary>
        /// Id record.
        /// </summary>
        public virtual string Id { get; set; }

        /// <summary>
        /// categories id (table tx_category).
        /// </summary>
        public virtual string CategoryId { get; set; }

        /// <summary>
        /// Categories code (table tx_category).
        /// </summary>
        public virtual string CategoryCode { get; set; }

        /// <summary>
        /// sub categories id (table tx_category).
        /// </summary>
        public virtual string SubCategoryId { get; set; }

        /// <summary>
        /// sub categories code (table tx_category).
        /// </summary>
        public virtual string SubCategoryCode { get; set; }

        /// <summary>
        /// nama entitas.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// type nama entitas.
        /// </summary>
        public virtual string TypeName { get; set; }

        /// <summary>
        /// Apakah entitas termasuk empty count (IsAbstract = 1), mis: Waterbody (IsAbstract = NULL).
        /// </summary>
        public virtual bool? IsAbstract { get; set; }

        /// <summary>
        /// Definition dari entitas.
        /// </summary>
        public virtual string Definition { get; set; }

        /// <summary>
        /// Aliases dari entitas.
        /// </summary>
        public virtual string Aliases { get; set; }

        /// <summary>
        /// Tanggal definisi.
        /// </summary>
        public virtual string DefsrcDate { get; set; }

        /// <summary>
        /// Type tanggal definisi (creation, publication, revision).
        /// </summary>
        public virtual string DefsrcDateType { get; set; }

        /// <summary>
        /// Edisi definisi.
        /// </summary>
        public virtual string DefsrcEdition { get; set; }

        /// <summary>
        /// Nama institusi berdasarkan definisi.
        /// </summary>
        public virtual string DefsrcOrganisationName { get; set; }

        /// <summary>
        /// Role institusi berdasarkan definisi.
        /// </summary>
        public virtual string DefsrcRole { get; set; }

        /// <summary>
        /// Other detail berdasarkan definisi.
        /// </summary>
        public virtual string DefsrcOtherCitationDetails { get; set; }

        /// <summary>
        /// Tipe pengajuan.
        /// </summary>
        public virtual int ProposalType { get; set; }

        /// <summary>
        /// Status pengajuan.
        /// </summary>
        public virtual int ProposalStatus { get; set; }

        /// <summary>
        /// Tanggal pengajuan.
        /// </summary>
        public virtual DateTime ProposalDate { get; set; }

        /// <summary>
        /// id user pengaju.
        /// </summary>
        public virtual string IdUser { get; set; }


        /// <summary>
        /// Equality depends only on Id, so two instances loaded in different sessions for the same
        /// row compare equal. Id must be set before this is called, or it throws on null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            TxFeature t = obj as TxFeature;
            if (t == null) return false;

            return this.Id.Equals(t.Id);
        }

        /// <summary>
        /// The hash uses Id alone to match Equals. Changing Id while the object sits in a set or
        /// dictionary loses it there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }

    public class TxFeatureMap : ClassMap<TxFeature>
    {
        public TxFeatureMap()
        {
            Schema("iso");
            Table("tx_feature");
            LazyLoad();
            // Assigned means NHibernate never generates the key, so the caller must supply an id
            // of at most 36 characters.
            Id(x => x.Id).GeneratedBy.Assigned().Column("feature_id").Length(36);
            Map(x => x.CategoryId).Column("category_id").Length(36);
            Map(x => x.CategoryCode).Column("category_code").Length(254);
            Map(x => x.SubCategoryId).Column("sub_category_id").Length(36);
            Map(x => x.SubCategoryCode).Column("sub_category_code").Length(254);
            Map(x => x.Name).Column("name").Length(254);
            Map(x => x.TypeName).Column("typename").Length(254);
            // Nullable column, so a feature may carry true, false or no value at all.
            Map(x => x.IsAbstract).Column("isabstract");
            Map(x => x.Definition).Column("definition").Length(254);
            Map(x => x.Aliases).Column("aliases").Length(254);
            Map(x => x.DefsrcDate).Column("defsrc_date").Length(254);
            Map(x => x.DefsrcDateType).Column("defsrc_date_type").Length(254);
            Map(x => x.DefsrcEdition).Column("defsrc_edition").Length(254);
            Map(x => x.DefsrcOrganisationName).Column("defsrc_organisation_name").Length(254);
            Map(x => x.DefsrcRole).Column("defsrc_role").Length(254);
            Map(x => x.DefsrcOtherCitationDetails).Column("defsrc_other_citation_details").Length(254);
            // These four columns reject nulls. ProposalDate being a non-nullable DateTime means an
            // unset date is saved as DateTime.MinValue, not as null.
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            // The proposing user is stored as a bare id string, not a mapped reference, so
            // NHibernate does not check that the user exists.
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }
    }
}
