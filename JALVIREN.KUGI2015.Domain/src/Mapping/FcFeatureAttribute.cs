/*
 * Maps the rows of iso.fc_featureattribute to FcFeatureAttribute objects with Fluent NHibernate.
 * Each row stores a code, a value type and a value measurement unit. Identity is the assigned Id,
 * which FcFeatureAttributeMap keys on the id_propertytype column.
 */
namespace JALVIREN.KUGI2015.Domain.Mapping
{
    #region Using

    using System;
    using System.Linq.Expressions;
    using FluentNHibernate.Mapping;
    using FluentNHibernate.Conventions;

    #endregion
    public class FcFeatureAttribute
    {
        #region Fields

        private string id;
        private string code;
        private string valueMeasurementUnit;
        private string valueType;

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

        public virtual string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public virtual string ValueMeasurementUnit
        {
            get
            {
                return valueMeasurementUnit;
            }
            set
            {
                valueMeasurementUnit = value;
            }
        }

        public virtual string ValueType
        {
            get
            {
                return valueType;
            }
            set
            {
                valueType = value;
            }
        }

        /// <summary>
        /// Two objects are equal exactly when their Id strings match. A null Id on this object
        /// throws, and any subclass instance of the same type, such as a proxy, can match.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) return false;

            FcFeatureAttribute t = obj as FcFeatureAttribute;

            if (t == null) return false;

            return Id.Equals(t.Id);
        }

        /// <summary>
        /// The hash uses Id alone, in step with Equals, so Id must not change while the object is
        /// in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion

        public FcFeatureAttribute() { }
    }

    public class FcFeatureAttributeMap : ClassMap<FcFeatureAttribute>
    {
        public FcFeatureAttributeMap()
        {
            Schema("iso");

            Table("fc_featureattribute");

            LazyLoad();

            // The table's primary key is the id_propertytype column. NHibernate generates nothing
            // here, so Id must be set before saving and can be at most 254 characters.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id_propertytype").Length(254);
            Map(x => x.Code).Column("code").Length(254);
            Map(x => x.ValueMeasurementUnit).Column("valuemeasurementunit").Length(254);
            Map(x => x.ValueType).Column("valuetype").Length(254);
        }
    }
}
