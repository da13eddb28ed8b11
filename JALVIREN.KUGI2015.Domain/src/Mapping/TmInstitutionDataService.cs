/*
 * Maps a service entry of an institution's data to iso.tm_institution_data_service with Fluent
 * NHibernate. Each entry links to one TmInstitutionData row through id_institution_data. It stores
 * its type, name, URL, description and two XML text fields as strings of up to 254 characters.
 * Equality and hashing rest on the assigned Id alone.
 */
using System;
using FluentNHibernate.Mapping;

namespace JALVIREN.KUGI2015.Domain.Mapping
{
    public class TmInstitutionDataService
    {
        private string _id;
        /// <summary>
        /// Loaded as a many-to-one reference; with LazyLoad, the parent may arrive as a proxy that
        /// is filled on first member access.
        /// </summary>
        private TmInstitutionData _institutionData;
        private string _serviceType;
        private string _serviceName;
        private string _url;
        private string _description;
        private string _xmlFGDC;
        private string _xml19119;

        public TmInstitutionDataService() { }

        public virtual string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual TmInstitutionData InstitutionData
        {
            get { return _institutionData; }
            set { _institutionData = value; }
        }

        public virtual string ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; }
        }

        public virtual string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; }
        }

        public virtual string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public virtual string XmlFGDC
        {
            get { return _xmlFGDC; }
            set { _xmlFGDC = value; }
        }

        public virtual string Xml19119
        {
            get { return _xml19119; }
            set { _xml19119 = value; }
        }

        /// <summary>
        /// Equality comparison
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            TmInstitutionDataService t = obj as TmInstitutionDataService;
            if (t == null)
                return false;

            // Only Id is compared, so a lazy proxy and a loaded instance of the same row are
            // equal. A null Id on this side throws.
            return Id.Equals(t.Id);
        }

        /// <summary>
        /// Get hashcode function
        /// </summary>
        public override int GetHashCode()
        {
            // Keeps the hash in step with Equals. Changing Id while the object sits in a hash set
            // or dictionary leaves it filed under the old hash.
            return Id.GetHashCode();
        }
    }

    public class TmInstitutionDataServiceMap : ClassMap<TmInstitutionDataService>
    {
        public TmInstitutionDataServiceMap()
        {
            Schema("iso");
            Table("tm_institution_data_service");
            LazyLoad();

            Id(x => x.Id).GeneratedBy.Assigned().Column("id_institution_data_service").Length(36);
            // References makes id_institution_data a foreign key column that holds the parent's
            // key, not a copy of its data.
            References(x => x.InstitutionData).Column("id_institution_data");
            Map(x => x.ServiceType).Column("service_type").Length(254);
            Map(x => x.ServiceName).Column("service_name").Length(254);
            Map(x => x.Url).Column("url").Length(254);
            Map(x => x.Description).Column("description").Length(254);
            Map(x => x.XmlFGDC).Column("xml_fgdc").Length(254);
            Map(x => x.Xml19119).Column("xml_19119").Length(254);
        }
    }
}
