-- Schema iso of the catalogue, as the Domain mappings and the given SQL in the Service name it.
-- Safe to load twice.
create schema if not exists iso;

create table if not exists iso.__datatype__fc_listedvalue (
    code varchar(254) not null,
    label varchar(254),
    id_definitionreference varchar(254),
    definition varchar(254),
    primary key (code)
);

create table if not exists iso.fc_binding (
    code varchar(254) not null,
    id_propertytype varchar(254) not null,
    description varchar(254),
    primary key (code, id_propertytype)
);

create table if not exists iso.fc_definitionreference (
    id_definitionreference varchar(254) not null,
    id_definitionsource varchar(254),
    sourceidentifier varchar(254),
    primary key (id_definitionreference)
);

create table if not exists iso.fc_definitionsource (
    id_definitionsource varchar(254) not null,
    name varchar(254),
    date varchar(254),
    datetype varchar(254),
    edition varchar(254),
    organisationname varchar(254),
    role varchar(254),
    othercitationdetails varchar(254),
    primary key (id_definitionsource)
);

create table if not exists iso.fc_featureattribute (
    id_propertytype varchar(254) not null,
    code varchar(254),
    valuemeasurementunit varchar(254),
    valuetype varchar(254),
    primary key (id_propertytype)
);

create table if not exists iso.fc_featurecatalogue (
    name varchar(254) not null,
    scope varchar(254),
    fieldapplication varchar(254),
    versionnumber varchar(254),
    versiondate timestamp,
    _individualname varchar(254),
    organisationname varchar(254),
    phonevoice varchar(254),
    phonefacsimile varchar(254),
    deliverypoint varchar(254),
    city varchar(254),
    administrativearea varchar(254),
    postalcode varchar(254),
    country varchar(254),
    electronicmailaddress varchar(254),
    role varchar(254),
    functionallanguage varchar(254),
    primary key (name)
);

create table if not exists iso.fc_featuretype (
    code varchar(254) not null,
    name varchar(254),
    id_definitionreference varchar(254),
    typename varchar(254),
    definition varchar(254),
    isabstract boolean,
    aliases varchar(254),
    primary key (code)
);

create table if not exists iso.fc_inheritancerelation (
    id_inheritancerelation varchar(254) not null,
    code varchar(254),
    fc__code varchar(254),
    description varchar(254),
    uniqueinstance varchar(254),
    primary key (id_inheritancerelation)
);

create table if not exists iso.fc_propertytype (
    id_propertytype varchar(254) not null,
    id_definitionreference varchar(254),
    membername varchar(254),
    definition varchar(254),
    cardinality int4,
    primary key (id_propertytype)
);

create table if not exists iso.propertylistedvalue (
    code varchar(254) not null,
    id_propertytype varchar(254) not null,
    primary key (code, id_propertytype)
);

create table if not exists iso.th_datatype_fc_listedvalue (
    id varchar(36) not null,
    id_definitionreference varchar(254),
    label varchar(254),
    code varchar(254) not null,
    definition varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.th_fc_binding (
    id varchar(36) not null,
    code varchar(254) not null,
    id_propertytype varchar(254) not null,
    description text,
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.th_fc_definitionreference (
    id varchar(36) not null,
    id_definitionreference varchar(254) not null,
    id_definitionsource varchar(254),
    sourceidentifier varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.th_fc_definitionsource (
    id varchar(36) not null,
    name varchar(254),
    id_definitionsource varchar(254) not null,
    date varchar(254),
    datetype varchar(254),
    edition varchar(254),
    organisationname varchar(254),
    role varchar(254),
    othercitationdetails varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.th_fc_featureattribute (
    id varchar(36) not null,
    id_propertytype varchar(254) not null,
    code varchar(254),
    valuemeasurementunit varchar(254),
    valuetype varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.th_fc_featurecatalogue (
    id varchar(36) not null,
    name varchar(254) not null,
    scope varchar(254),
    fieldapplication varchar(254),
    versionnumber varchar(254),
    versiondate timestamp,
    individualname varchar(254),
    organisationname varchar(254),
    phonevoice varchar(254),
    phonefacsimile varchar(254),
    deliverypoint varchar(254),
    city varchar(254),
    administrativearea varchar(254),
    postalcode varchar(254),
    country varchar(254),
    electronicmailaddress varchar(254),
    role varchar(254),
    functionallanguage varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.th_fc_featuretype (
    id varchar(36) not null,
    name varchar(254),
    code varchar(254) not null,
    id_definitionreference varchar(254),
    typename varchar(254),
    isabstract boolean,
    definition varchar(254),
    aliases varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.th_fc_inheritancerelation (
    id varchar(36) not null,
    code varchar(254),
    fc_code varchar(254),
    id_inheritancerelation varchar(254) not null,
    description varchar(254),
    uniqueinstance varchar(254),
    name text,
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.th_fc_propertytype (
    id varchar(36) not null,
    id_propertytype varchar(254) not null,
    id_definitionreference varchar(254),
    membername varchar(254),
    definition varchar(254),
    cardinality int4,
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.th_propertylistedvalue (
    id varchar(36) not null,
    proposal_type int4 not null,
    code varchar(254) not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_propertytype varchar(254) not null,
    id_user varchar(36) not null,
    primary key (id)
);

create table if not exists iso.tm_institution_data (
    id_institution_data varchar(36) not null,
    id_institution varchar(36),
    keyword varchar(254),
    metadata varchar(254),
    description varchar(254),
    primary key (id_institution_data)
);

create table if not exists iso.tm_institution_data_service (
    id_institution_data_service varchar(36) not null,
    id_institution_data varchar(36),
    service_type varchar(254),
    service_name varchar(254),
    url varchar(254),
    description varchar(254),
    xml_fgdc varchar(254),
    xml_19119 varchar(254),
    primary key (id_institution_data_service)
);

create table if not exists iso.tm_institution (
    id_institution varchar(36) not null,
    id_institution_type varchar(36),
    name varchar(254) not null,
    address1 varchar(254),
    address2 varchar(254),
    city varchar(100),
    postal_code varchar(10),
    telp_hp varchar(50),
    fax varchar(50),
    website varchar(100),
    email varchar(50),
    description varchar(254),
    contact_person varchar(254),
    contact_person_role varchar(254),
    contact_person_telp varchar(50),
    primary key (id_institution)
);

create table if not exists iso.tm_user (
    id_user varchar(36) not null,
    username varchar(50) not null,
    password varchar(50) not null,
    email varchar(50) not null,
    fullname varchar(100) not null,
    id_identity_type varchar(36),
    other_identity_type varchar(50),
    identity_number varchar(50),
    id_institution varchar(36),
    other_institution varchar(254),
    description varchar(254),
    user_status int4,
    primary key (id_user)
);

create table if not exists iso.tr_identity_type (
    id_identity_type varchar(36) not null,
    description varchar(254) not null,
    primary key (id_identity_type)
);

create table if not exists iso.tr_institution_type (
    id_institution_type varchar(36) not null,
    description varchar(254) not null,
    primary key (id_institution_type)
);

create table if not exists iso.tr_relation_attribute_institution (
    id_propertytype varchar(254) not null,
    id_institution varchar(36) not null,
    primary key (id_propertytype, id_institution)
);

create table if not exists iso.tr_relation_feature_institution (
    code varchar(254) not null,
    id_institution varchar(36) not null,
    primary key (code, id_institution)
);

create table if not exists iso.tx_attribute (
    attribute_id varchar(36) not null,
    category_id varchar(36),
    category_code varchar(254),
    sub_category_id varchar(36),
    sub_category_code varchar(254),
    feature_id varchar(36),
    feature_code varchar(254),
    definition varchar(254),
    cardinality int4,
    code varchar(254),
    valuemeasurementunit varchar(254),
    valuetype varchar(254),
    membername varchar(254),
    defsrc_date varchar(254),
    defsrc_date_type varchar(254),
    defsrc_edition varchar(254),
    defsrc_organisation_name varchar(254),
    defsrc_role varchar(254),
    defsrc_other_citation_details varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (attribute_id)
);

create table if not exists iso.tx_category (
    category_id varchar(36) not null,
    name varchar(254),
    typename varchar(254),
    isabstract boolean,
    definition varchar(254),
    aliases varchar(254),
    defsrc_date varchar(254),
    defsrc_date_type varchar(254),
    defsrc_edition varchar(254),
    defsrc_organisation_name varchar(254),
    defsrc_role varchar(254),
    defsrc_other_citation_details varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (category_id)
);

create table if not exists iso.tx_feature (
    feature_id varchar(36) not null,
    category_id varchar(36),
    category_code varchar(254),
    sub_category_id varchar(36),
    sub_category_code varchar(254),
    name varchar(254),
    typename varchar(254),
    isabstract boolean,
    definition varchar(254),
    aliases varchar(254),
    defsrc_date varchar(254),
    defsrc_date_type varchar(254),
    defsrc_edition varchar(254),
    defsrc_organisation_name varchar(254),
    defsrc_role varchar(254),
    defsrc_other_citation_details varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (feature_id)
);

create table if not exists iso.tx_listed_value (
    listed_value_id varchar(36) not null,
    category_id varchar(36),
    category_code varchar(254),
    sub_category_id varchar(36),
    sub_category_code varchar(254),
    feature_id varchar(36),
    feature_code varchar(254),
    attribute_id varchar(36),
    attribute_code varchar(254),
    label varchar(254),
    definition varchar(254),
    id_definitionreference varchar(254),
    defsrc_date varchar(254),
    defsrc_date_type varchar(254),
    defsrc_edition varchar(254),
    defsrc_organisation_name varchar(254),
    defsrc_role varchar(254),
    defsrc_other_citation_details varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (listed_value_id)
);

create table if not exists iso.tx_sub_category (
    sub_category_id varchar(36) not null,
    category_id varchar(36),
    category_code varchar(254),
    name varchar(254),
    typename varchar(254),
    isabstract boolean,
    definition varchar(254),
    aliases varchar(254),
    defsrc_date varchar(254),
    defsrc_date_type varchar(254),
    defsrc_edition varchar(254),
    defsrc_organisation_name varchar(254),
    defsrc_role varchar(254),
    defsrc_other_citation_details varchar(254),
    proposal_type int4 not null,
    proposal_status int4 not null,
    proposal_date timestamp not null,
    id_user varchar(36) not null,
    primary key (sub_category_id)
);
