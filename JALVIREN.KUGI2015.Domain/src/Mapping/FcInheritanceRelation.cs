/*
 * Links a parent feature type to a child one under a string Id that the application supplies;
 * Equals and GetHashCode use that Id alone and ignore the references and the description.
 */
using System;
using Infrastructure.Core.DomainModel;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class FcInheritanceRelation 
    {

        #region Properties
        public virtual string Id { get; set; }
        public virtual FcFeatureType FeatureTypeParent { get; set; }
        public virtual FcFeatureType FeatureTypeChild { get; set; }
        public virtual string Description { get; set; }
        public virtual string UniqueInstance { get; set; }
        #endregion

        #region Overriden Methods
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            FcInheritanceRelation t = obj as FcInheritanceRelation;
            if (t == null) return false;
            // Throws if Id is null, so assign it before comparing or hashing.
            return Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion
    }
}
