/*
 * Holds a proposed listed value for a property type: the property type's id, the value's code, and
 * the proposal type, status, date and user. It is identified by a string Id, which is used alone
 * for equality and hashing.
 */
using System;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class ThPropertyListedValue
    {
        public ThPropertyListedValue()
        {
        }

        #region Properties

        public virtual string Id { get; set; }

        public virtual string IdPropertyType { get; set; }

        public virtual string Code { get; set; }

        public virtual int ProposalType { get; set; }

        public virtual int ProposalStatus { get; set; }

        public virtual DateTime ProposalDate { get; set; }

        public virtual string IdUser { get; set; }
        #endregion

        #region Overriden Methods

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            ThPropertyListedValue t = obj as ThPropertyListedValue;
            if (t == null) return false;
            // Throws when Id is null, so set it before comparing or hashing.
            return Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        #endregion
    }
}
