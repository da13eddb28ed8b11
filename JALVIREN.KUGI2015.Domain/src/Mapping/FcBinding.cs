/*
 * Binds a feature type to a property type: FcBindingPk holds the two references and gives the pair
 * value equality, and FcBinding uses that pair as its identity and adds a description.
 */
using System;
using Infrastructure.Core.DomainModel;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    #region EntityIdent
    public class FcBindingPk 
    {
        #region Properties
        public virtual FcFeatureType FeatureType { get; set; }
        public virtual FcPropertyType PropertyType { get; set; }

        #endregion

        #region Overriden Methods
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            FcBindingPk t = obj as FcBindingPk;
            if (t == null) return false;
            // Both properties must be set, since each side is compared with its own Equals.
            return FeatureType.Equals(t.FeatureType) && PropertyType.Equals(t.PropertyType);
        }
        public override int GetHashCode()
        {
            // Joins the two Ids with a separator, so ids "1" and "23" give "1|23" and stay apart
            // from "12" and "3".
            return (FeatureType.Id + "|"+ PropertyType.Id).GetHashCode();
        }
        #endregion

    }
    #endregion EntityIdent

    public class FcBinding  : EntityWithTypedId<FcBindingPk>
    {
      
        #region Constructors
        protected FcBinding() { }
            
        public FcBinding(FcBindingPk id)
        {
            Id = id;
        }

        #endregion
                
        #region Properties

        public virtual string Description { get; set; }




        #endregion

    }
}
