/*
 * Maps ThFcFeatureCatalogue to iso.th_fc_featurecatalogue with one column per property. Most text
 * columns are capped at 254 characters, and the key and the user id at 36.
 */
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class ThFcFeatureCatalogueMap : ClassMap<ThFcFeatureCatalogue>
    {

        public ThFcFeatureCatalogueMap()
        {
            Schema("iso");
            Table("th_fc_featurecatalogue");
            LazyLoad();
            // The key is assigned by the application, not generated, and is limited to 36
            // characters.
            Id(x => x.Id).GeneratedBy.Assigned().Column("id").Length(36);
            // Among the descriptive and contact columns, only Name is declared not-nullable; the
            // others accept null.
            Map(x => x.Name).Column("name").Length(254).Not.Nullable();
            Map(x => x.Scope).Column("scope").Length(254);
            Map(x => x.FieldApplication).Column("fieldapplication").Length(254);
            Map(x => x.VersionNumber).Column("versionnumber").Length(254);
            // No length is given because VersionDate is a date, and its DateTime? type matches a
            // column that allows null.
            Map(x => x.VersionDate).Column("versiondate");
            Map(x => x.IndividualName).Column("individualname").Length(254);
            Map(x => x.OrganisationName).Column("organisationname").Length(254);
            Map(x => x.PhoneVoice).Column("phonevoice").Length(254);
            Map(x => x.PhoneFacsimile).Column("phonefacsimile").Length(254);
            Map(x => x.DeliveryPoint).Column("deliverypoint").Length(254);
            Map(x => x.City).Column("city").Length(254);
            Map(x => x.AdministrativeArea).Column("administrativearea").Length(254);
            Map(x => x.PostalCode).Column("postalcode").Length(254);
            Map(x => x.Country).Column("country").Length(254);
            Map(x => x.ElectronicMailAddress).Column("electronicmailaddress").Length(254);
            Map(x => x.Role).Column("role").Length(254);
            Map(x => x.FunctionalLanguage).Column("functionallanguage").Length(254);
            // All four proposal columns are declared not-nullable. For the int and DateTime fields
            // that matches their value types, but IdUser is a string and must be set before
            // saving.
            Map(x => x.ProposalType).Column("proposal_type").Not.Nullable();
            Map(x => x.ProposalStatus).Column("proposal_status").Not.Nullable();
            Map(x => x.ProposalDate).Column("proposal_date").Not.Nullable();
            Map(x => x.IdUser).Column("id_user").Length(36).Not.Nullable();
        }

    }
}
