/*
 * Holds a proposed inheritance relation between feature types, with the parent and child stored as
 * plain codes rather than object references. It carries the same proposal metadata as the other
 * proposal records. Identity is the string Id alone.
 */
using System;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class ThFcInheritanceRelation
    {
        public ThFcInheritanceRelation()
        {
        }

        #region Properties

        public virtual string Id { get; set; }

        public virtual string Code { get; set; }

        public virtual string FcCode { get; set; }

        /// <summary>
        /// This is distinct from Id, which keys this proposal row, and its column is required.
        /// </summary>
        public virtual string IdInheritanceRelation { get; set; }

        public virtual string Description { get; set; }

        public virtual string UniqueInstance { get; set; }

        public virtual string Name { get; set; }

        /// <summary>
        /// Being an int, an unset ProposalType saves as 0, and the same holds for ProposalStatus.
        /// </summary>
        public virtual int ProposalType { get; set; }

        public virtual int ProposalStatus { get; set; }

        public virtual DateTime ProposalDate { get; set; }

        public virtual string IdUser { get; set; }
        #endregion

        #region Overriden Methods

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            ThFcInheritanceRelation t = obj as ThFcInheritanceRelation;
            if (t == null) return false;
            // Id must be set first, and equality ignores every other field.
            return Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        #endregion
    }
}
