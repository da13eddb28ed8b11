/*
 * Holds one proposed feature-catalogue record. It has descriptive fields, a contact block covering
 * person, organisation, phones, address, email and role, and the proposal metadata of type,
 * status, date and submitting user. Identity is the string Id only, and both Equals and
 * GetHashCode use it.
 */
using System;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class ThFcFeatureCatalogue
    {
        public ThFcFeatureCatalogue()
        {
        }

        #region Properties

        public virtual string Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Scope { get; set; }

        public virtual string FieldApplication { get; set; }

        public virtual string VersionNumber { get; set; }

        /// <summary>
        /// Nullable, so a catalogue can exist without a version date; ProposalDate below is a plain
        /// DateTime and always carries a value.
        /// </summary>
        public virtual DateTime? VersionDate { get; set; }

        public virtual string IndividualName { get; set; }

        public virtual string OrganisationName { get; set; }

        public virtual string PhoneVoice { get; set; }

        public virtual string PhoneFacsimile { get; set; }

        public virtual string DeliveryPoint { get; set; }

        public virtual string City { get; set; }

        public virtual string AdministrativeArea { get; set; }

        public virtual string PostalCode { get; set; }

        public virtual string Country { get; set; }

        public virtual string ElectronicMailAddress { get; set; }

        public virtual string Role { get; set; }

        public virtual string FunctionalLanguage { get; set; }

        /// <summary>
        /// ProposalType and ProposalStatus are value types, so an instance whose fields were never
        /// set saves 0 rather than null.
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
            ThFcFeatureCatalogue t = obj as ThFcFeatureCatalogue;
            if (t == null) return false;
            // Throws while Id is still null, so assign it before putting the object in a set or
            // comparing it.
            return Id.Equals(t.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        #endregion
    }
}
