/*
 * Maps a flat record of definition-reference data plus proposal details to
 * iso.th_fc_definitionreference. Unlike FcDefinitionReference, the reference and the source are
 * held as plain id strings rather than entity links, so loading a row fetches no related object.
 * The map marks the reference id, proposal fields and user as not null, while the source fields
 * may be left empty.
 */
using System;
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class ThFcDefinitionReference
    {
        private string _id;
        /// <summary>
        /// Holds a definition reference key as plain text, mapped with the same 254-character
        /// length as FcDefinitionReference.Id.
        /// </summary>
        private string _idDefinitionReference;
        private string _idDefinitionSource;
        private string _sourceIdentifier;
        /// <summary>
        /// Proposal type and status are plain ints with no enum or range check here, so any int
        /// value is stored as given.
        /// </summary>
        private int _proposalType;
        private int _proposalStatus;
        /// <summary>
        /// Left unset, ProposalDate stays DateTime.MinValue, and the not-null rule cannot catch
        /// that because a DateTime is never null.
        /// </summary>
        private DateTime _proposalDate;
        private string _idUser;

        public ThFcDefinitionReference() { }

        public virtual string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual string IdDefinitionReference
        {
            get { return _idDefinitionReference; }
            set { _idDefinitionReference = value; }
        }

        public virtual string IdDefinitionSource
        {
            get { return _idDefinitionSource; }
            set { _idDefinitionSource = value; }
        }

        public virtual string SourceIdentifier
        {
            get { return _sourceIdentifier; }
            set { _sourceIdentifier = value; }
        }

        public virtual int ProposalType
        {
            get { return _proposalType; }
            set { _proposalType = value; }
        }

        public virtual int ProposalStatus
        {
            get { return _proposalStatus; }
            set { _proposalStatus = value; }
        }

        public virtual DateTime ProposalDate
        {
            get { return _proposalDate; }
            set { _proposalDate = value; }
        }

        public virtual string IdUser
        {
            get { return _idUser; }
            set { _idUser = value; }
        }

        /// <summary>
        /// Equality comparison
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ThFcDefinitionReference t = obj as ThFcDefinitionReference;
            if (t == null)
                return false;

            // Only Id is compared, so two objects with equal Ids match even if every proposal
            // field differs.
            return Id.Equals(t.Id);
        }

        /// <summary>
        /// Get hashcode function
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

    public class ThFcDefinitionReferenceMap : ClassMap<ThFcDefinitionReference>
    {
        public ThFcDefinitionReferenceMap()
        {
            Schema("iso");
            Table("th_fc_definitionreference");
            LazyLoad();

            // The 36-character key fits a hyphenated Guid string, and the caller assigns it before
            // saving.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
            Map(x => x.IdDefinitionReference).Column("id_definitionreference").Length(254).Not.Nullable();
            Map(x => x.IdDefinitionSource).Column("id_definitionsource").Length(254);
            Map(x => x.SourceIdentifier).Column("sourceidentifier").Length(254);
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            // Besides IdDefinitionReference, IdUser is the only string here that must be non-null
            // when the record is written.
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }
    }
}
