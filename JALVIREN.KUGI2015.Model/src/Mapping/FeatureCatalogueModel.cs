/*
 * Holds the descriptive fields of one feature catalogue: scope, field of application, version, one
 * contact's name, organisation, phone, fax, postal address and e-mail, a role and a language.
 * Every property is a get/set pair over its matching private field with no validation or
 * conversion, so an unset string reads as null and values come back exactly as assigned. The
 * version date is held twice, once as a nullable DateTime and once as a string, and the two are
 * independent.
 */
using System;
namespace JALVIREN.KUGI2015.Model.Mapping
{
    /// <summary>
    /// Kelas untuk menampung atau memetakan entitas FeatureCatalogue
    /// </summary>
    public class FeatureCatalogueModel
    {
        private string id;
        private string scope;
        private string fieldApplication;
        private string versionNumber;
        /// <summary>
        /// Nullable, so a missing version date reads as null instead of DateTime.MinValue; a caller
        /// must check HasValue before reading Value, or InvalidOperationException is thrown.
        /// </summary>
        private System.Nullable<System.DateTime> versionDate;
        /// <summary>
        /// Text form of the version date; nothing in this class derives it from versionDate or the
        /// other way round, so assigning one leaves the other unchanged and the two can differ.
        /// </summary>
        private string versionDateStr;
        /// <summary>
        /// The contact fields from here down to electronicMailAddress are flat strings on the
        /// catalogue itself, so one instance holds exactly one contact.
        /// </summary>
        private string individualName;
        private string organisationName;
        /// <summary>
        /// Phone numbers are strings, so leading zeros, spaces and plus signs survive as given.
        /// </summary>
        private string phoneVoice;
        private string phoneFacsimile;
        private string deliveryPoint;
        private string city;
        private string administrativeArea;
        /// <summary>
        /// Postal code is a string too, so leading zeros are kept.
        /// </summary>
        private string postalCode;
        private string country;
        private string electronicMailAddress;
        /// <summary>
        /// Role is a free string; nothing here restricts it to a fixed set of values.
        /// </summary>
        private string role;
        private string functionalLanguage;

        public string Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        public string Scope
        {
            get
            {
                return this.scope;
            }
            set
            {
                this.scope = value;
            }
        }
        public string FieldApplication
        {
            get
            {
                return this.fieldApplication;
            }
            set
            {
                this.fieldApplication = value;
            }
        }
        public string VersionNumber
        {
            get
            {
                return this.versionNumber;
            }
            set
            {
                this.versionNumber = value;
            }
        }
        /// <summary>
        /// Setting null clears the date; getting returns the nullable as stored, with no default
        /// substituted.
        /// </summary>
        public System.Nullable<DateTime> VersionDate
        {
            get
            {
                return this.versionDate;
            }
            set
            {
                this.versionDate = value;
            }
        }
        /// <summary>
        /// Reads and writes only versionDateStr; a caller who updates VersionDate must set this as
        /// well if both are to match.
        /// </summary>
        public string VersionDateStr
        {
            get
            {
                return this.versionDateStr;
            }
            set
            {
                this.versionDateStr = value;
            }
        }
        public string IndividualName
        {
            get
            {
                return this.individualName;
            }
            set
            {
                this.individualName = value;
            }
        }
        public string OrganisationName
        {
            get
            {
                return this.organisationName;
            }
            set
            {
                this.organisationName = value;
            }
        }
        public string PhoneVoice
        {
            get
            {
                return this.phoneVoice;
            }
            set
            {
                this.phoneVoice = value;
            }
        }
        public string PhoneFacsimile
        {
            get
            {
                return this.phoneFacsimile;
            }
            set
            {
                this.phoneFacsimile = value;
            }
        }
        public string DeliveryPoint
        {
            get
            {
                return this.deliveryPoint;
            }
            set
            {
                this.deliveryPoint = value;
            }
        }
        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }
        public string AdministrativeArea
        {
            get
            {
                return this.administrativeArea;
            }
            set
            {
                this.administrativeArea = value;
            }
        }
        public string PostalCode
        {
            get
            {
                return this.postalCode;
            }
            set
            {
                this.postalCode = value;
            }
        }
        public string Country
        {
            get
            {
                return this.country;
            }
            set
            {
                this.country = value;
            }
        }
        public string ElectronicMailAddress
        {
            get
            {
                return this.electronicMailAddress;
            }
            set
            {
                this.electronicMailAddress = value;
            }
        }
        public string Role
        {
            get
            {
                return this.role;
            }
            set
            {
                this.role = value;
            }
        }
        public string FunctionalLanguage
        {
            get
            {
                return this.functionalLanguage;
            }
            set
            {
                this.functionalLanguage = value;
            }
        }
    }
}
