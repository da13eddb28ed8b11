/*
 * Maps the rows of iso.th_fc_featureattribute. Each row repeats the feature-attribute columns and
 * adds a proposal type, status, date and user id. Every related key is a plain mapped string, so
 * NHibernate loads only this row and no linked entity. Identity and hashing rest on the assigned
 * Id.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    #region Using

    using System;
    using System.Linq.Expressions;
    using FluentNHibernate.Mapping;
    using FluentNHibernate.Conventions;

    #endregion

    public class ThFcFeatureAttribute
    {
        #region Field

        string id;
        /// <summary>
        /// This is a text copy of a property-type key. It is mapped as a column, not a reference,
        /// and must not be null on save.
        /// </summary>
        string idPropertyType;
        string code;
        string valueMeasurementUnit;
        string valueType;
        /// <summary>
        /// In these fields, an unset int writes 0 and an unset DateTime writes DateTime.MinValue
        /// into the not-null columns.
        /// </summary>
        int proposalType;
        int proposalStatus;
        DateTime proposalDate;
        string idUser;

        #endregion

        #region Constructor

        public ThFcFeatureAttribute() {  }

        #endregion

        #region Property

        public virtual string Id
        {
            get { return id; }
            set { id = value; }
        }

        public virtual string IdPropertyType
        {
            get { return idPropertyType; }
            set { idPropertyType = value; }
        }

        public virtual string Code
        {
            get { return code; }
            set { code = value; }
        }

        public virtual string ValueMeasurementUnit
        {
            get { return valueMeasurementUnit; }
            set { valueMeasurementUnit = value; }
        }

        public virtual string ValueType
        {
            get { return valueType; }
            set { valueType = value; }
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
        /// Equality is by Id only. A null Id on this object throws NullReferenceException, and
        /// subclass instances such as proxies can match.
        /// </summary>
        public override bool Equals(object obj) 
        {
                if (obj == null) return false;

                ThFcFeatureAttribute t = obj as ThFcFeatureAttribute;

                if (t == null) return false;
                
                return Id.Equals(t.Id);
        }

        /// <summary>
        /// Keeps the hash in step with Equals, so Id must not change while the object sits in a
        /// hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
                return Id.GetHashCode();
        }
    }

    public class ThFcFeatureAttributeMap : ClassMap<ThFcFeatureAttribute> 
    {
        public ThFcFeatureAttributeMap() 
        {
            Schema("iso");

            Table("th_fc_featureattribute");

            LazyLoad();

            // This is an assigned key of at most 36 characters. Here the key column is id, while
            // fc_featureattribute keys on id_propertytype.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
            // The length of 254 matches the id_propertytype key in fc_featureattribute and
            // fc_propertytype.
            Map(x => x.IdPropertyType).Column("id_propertytype").Length(254).Not.Nullable();
            Map(x => x.Code).Column("code").Length(254);
            Map(x => x.ValueMeasurementUnit).Column("valuemeasurementunit").Length(254);
            Map(x => x.ValueType).Column("valuetype").Length(254);
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            // This user key is required and holds up to 36 characters, the same length as id_user
            // in tm_user.
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }
    }
}
