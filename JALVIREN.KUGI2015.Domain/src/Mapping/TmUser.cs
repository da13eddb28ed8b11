/*
 * Maps the user accounts in iso.tm_user to TmUser objects through Fluent NHibernate. Most fields
 * are plain strings. Identity type and institution are many-to-one references, loaded through
 * their own mappings. TmUserMap sets the column lengths and requires username, password, email and
 * full name. Equality and hashing rest on an assigned Id.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    #region Using

    using System;
    using System.Linq.Expressions;
    using FluentNHibernate.Mapping;
    using FluentNHibernate.Conventions;

    #endregion

    public class TmUser
    {
        #region Field

        string id;
        string username;
        /// <summary>
        /// The value is stored exactly as set, in a column limited to 50 characters, and nothing in
        /// this class changes it.
        /// </summary>
        string password;
        string email;
        string fullname;
        TrIdentityType identityType;
        string otherIdentityType;
        string identityNumber;
        TmInstitution institution;
        string otherInstitution;
        string description;
        /// <summary>
        /// Defaults to 0 on a new user and is written even if it was never set.
        /// </summary>
        int userStatus;

        #endregion

        #region Constructor

        public TmUser() { }

        #endregion

        #region Property

        public virtual string Id
        {
            get { return id; }
            set { id = value; }
        }

        public virtual string Username
        {
            get { return username; }
            set { username = value; }
        }

        public virtual string Password
        {
            get { return password; }
            set { password = value; }
        }

        public virtual string Email
        {
            get { return email; }
            set { email = value; }
        }

        public virtual string Fullname
        {
            get { return fullname; }
            set { fullname = value; }
        }

        public virtual TrIdentityType IdentityType
        {
            get { return identityType; }
            set { identityType = value; }
        }

        public virtual string OtherIdentityType
        {
            get { return otherIdentityType; }
            set { otherIdentityType = value; }
        }

        public virtual string IdentityNumber
        {
            get { return identityNumber; }
            set { identityNumber = value; }
        }

        public virtual TmInstitution Institution
        {
            get { return institution; }
            set { institution = value; }
        }

        public virtual string OtherInstitution
        {
            get { return otherInstitution; }
            set { otherInstitution = value; }
        }

        public virtual string Description
        {
            get { return description; }
            set { description = value; }
        }

        public virtual int UserStatus
        {
            get { return userStatus; }
            set { userStatus = value; }
        }

        #endregion

        /// <summary>
        /// Two users are equal when their Id strings match. A null Id on this object throws
        /// NullReferenceException.
        /// </summary>
        public override bool Equals(object obj) 
        {
                if (obj == null) return false;

                TmUser t = obj as TmUser;

                if (t == null) return false;
                
                return Id.Equals(t.Id);
        }

        /// <summary>
        /// The hash comes from Id alone, which matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
                return Id.GetHashCode();
        }
    }

    public class TmUserMap : ClassMap<TmUser> 
    {
        public TmUserMap() 
        {
            Schema("iso");

            Table("tm_user");

            LazyLoad();

            // This is an assigned key: id_user is set in code and holds at most 36 characters.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id_user").Length(36);
            // Not.Nullable on these four columns makes NHibernate reject a save where any of them
            // is null. Each is limited to 50 characters, except Fullname at 100.
            Map(x => x.Username).Column("username").Length(50).Not.Nullable();
            Map(x => x.Password).Column("password").Length(50).Not.Nullable();
            Map(x => x.Email).Column("email").Length(50).Not.Nullable();
            Map(x => x.Fullname).Column("fullname").Length(100).Not.Nullable();
            // This is a many-to-one link through id_identity_type. The column may be null, and
            // then IdentityType is null too.
            References(x => x.IdentityType).Column("id_identity_type");
            Map(x => x.OtherIdentityType).Column("other_identity_type").Length(50);
            Map(x => x.IdentityNumber).Column("identity_number").Length(50);
            // This is a many-to-one link through id_institution, which may also be null.
            References(x => x.Institution).Column("id_institution");
            Map(x => x.OtherInstitution).Column("other_institution").Length(254);
            Map(x => x.Description).Column("description").Length(254);
            Map(x => x.UserStatus).Column("user_status");
        }
    }
}
