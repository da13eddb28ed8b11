/*
 * Records which institution is linked to which feature type. The pair forms
 * TrRelationFeatureInstitutionPk, which defines value equality, and the entity carries nothing but
 * that key.
 */
using System;
using Infrastructure.Core.DomainModel;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    #region EntityIdent
    public class TrRelationFeatureInstitutionPk 
    {
        #region Properties
        public virtual FcFeatureType FeatureType { get; set; }
        public virtual TmInstitution Institution { get; set; }

        #endregion

        #region Overriden Methods
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            TrRelationFeatureInstitutionPk t = obj as TrRelationFeatureInstitutionPk;
            if (t == null) return false;
            // Both references must be set, since each side is compared with its own Equals.
            return FeatureType.Equals(t.FeatureType) && Institution.Equals(t.Institution);
        }
        public override int GetHashCode()
        {
            // The separator keeps "1"+"23" and "12"+"3" apart: the first hashes "1|23" and the
            // second "12|3".
            return (FeatureType.Id + "|"+ Institution.Id).GetHashCode();
        }
        #endregion

    }
    #endregion EntityIdent

    public class TrRelationFeatureInstitution  : EntityWithTypedId<TrRelationFeatureInstitutionPk>
    {
      
        #region Constructors
        protected TrRelationFeatureInstitution() { }
            
        public TrRelationFeatureInstitution(TrRelationFeatureInstitutionPk id)
        {
            Id = id;
        }

        #endregion

    }
}
