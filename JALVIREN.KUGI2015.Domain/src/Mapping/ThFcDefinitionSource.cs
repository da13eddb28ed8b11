/*
 * Maps the rows of iso.th_fc_definitionsource. Each row repeats the definition-source columns and
 * adds a proposal type, status, date and user id. Unlike in FcDefinitionSource, the related keys
 * are kept as plain strings and mapped as columns, not references, so loading a row loads no other
 * entity. The map marks the proposal fields, the user id and the source id as not nullable.
 * Identity rests on an assigned Id of at most 36 characters.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    #region Using

    using System;
    using System.Linq.Expressions;
    using FluentNHibernate.Mapping;
    using FluentNHibernate.Conventions;

    #endregion

    public class ThFcDefinitionSource
    {
        #region Field

        string id;
        string name;
        /// <summary>
        /// The mapping treats this as an ordinary column, so NHibernate neither loads nor checks
        /// the source whose key it holds.
        /// </summary>
        string idDefinitionSource;
        string date;
        string dateType;
        string edition;
        string organisationName;
        string role;
        string otherCitationdetails;
        /// <summary>
        /// The int fields default to 0 and ProposalDate defaults to DateTime.MinValue. As a result,
        /// an unset value still gets written to its not-null column.
        /// </summary>
        int proposalType;
        int proposalStatus;
        DateTime proposalDate;
        string idUser;

        #endregion

        #region Constructor

        public ThFcDefinitionSource() {  }

        #endregion

        #region Property

        public virtual string Id
        {
            get { return id; }
            set { id = value; }
        }

        public virtual string Name
        {
            get { return name; }
            set { name = value; }
        }

        public virtual string IdDefinitionSource
        {
            get { return idDefinitionSource; }
            set { idDefinitionSource = value; }
        }

        public virtual string Date
        {
            get { return date; }
            set { date = value; }
        }

        public virtual string DateType
        {
            get { return dateType; }
            set { dateType = value; }
        }

        public virtual string Edition
        {
            get { return edition; }
            set { edition = value; }
        }

        public virtual string OrganisationName
        {
            get { return organisationName; }
            set { organisationName = value; }
        }

        public virtual string Role
        {
            get { return role; }
            set { role = value; }
        }

        public virtual string OtherCitationdetails
        {
            get { return otherCitationdetails; }
            set { otherCitationdetails = value; }
        }

        public virtual int ProposalType
        {
            get { return proposalType; }
            set { proposalType = value; }
        }

        public virtual int ProposalStatus
        {
            get { return proposalStatus; }
            set { proposalStatus = value; }
        }

        public virtual DateTime ProposalDate
        {
            get { return proposalDate; }
            set { proposalDate = value; }
        }

        public virtual string IdUser
        {
            get { return idUser; }
            set { idUser = value; }
        }

        #endregion

        /// <summary>
        /// Equal when the Id strings match. A null Id on this object throws NullReferenceException.
        /// </summary>
        public override bool Equals(object obj) 
        {
                if (obj == null) return false;

                ThFcDefinitionSource t = obj as ThFcDefinitionSource;

                if (t == null) return false;
                
                return Id.Equals(t.Id);
        }

        /// <summary>
        /// The hash comes from Id alone, in step with Equals.
        /// </summary>
        public override int GetHashCode()
        {
                return Id.GetHashCode();
        }
    }

    public class ThFcDefinitionSourceMap : ClassMap<ThFcDefinitionSource> 
    {
        public ThFcDefinitionSourceMap() 
        {
            Schema("iso");

            Table("th_fc_definitionsource");

            LazyLoad();

            // This is an assigned key in a column named id, limited to 36 characters. It must be
            // set before saving.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
            // The column is called name, the same name that fc_definitionsource uses for its
            // feature-catalogue key, but here it is only a plain string.
            Map(x => x.Name).Column("name").Length(254);
            // With Not.Nullable, NHibernate refuses to save a null IdDefinitionSource, and schema
            // export declares the column NOT NULL.
            Map(x => x.IdDefinitionSource).Column("id_definitionsource").Length(254).Not.Nullable();
            Map(x => x.Date).Column("date").Length(254);
            Map(x => x.DateType).Column("datetype").Length(254);
            Map(x => x.Edition).Column("edition").Length(254);
            Map(x => x.OrganisationName).Column("organisationname").Length(254);
            Map(x => x.Role).Column("role").Length(254);
            Map(x => x.OtherCitationdetails).Column("othercitationdetails").Length(254);
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            // This holds a user key as text, limited to 36 characters like id_user in tm_user. It
            // is a plain column, not a reference to TmUser.
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }
    }
}
