/*
 * Declares the contract of a reference-data service. It covers reads, paged listings and edits
 * over a category, subcategory, feature, attribute and listed-value hierarchy, their proposal
 * counterparts, feature catalogues, definition sources, and institution, identity-type, user and
 * institution-data records. Most listings come as a pair: a RecordCount method, then a Retrieve
 * method with the same filters plus currentPage and recordPerPage, so a caller counts first to
 * size its pager and then asks for one page. Create, Update, Delete and Validation methods return
 * a string rather than a model. Identifiers are strings throughout, while proposal type and status
 * are ints.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System;
using System.Collections.Generic;

namespace JALVIREN.KUGI2015.Service
{
    /// <summary>
    /// Implemented by the partial class ReferenceService. Besides the count and retrieve pairs,
    /// ListedValueRetrieve, KugiTreeRetrieve and KugiTreeMenuRetrieve return whole lists, with no
    /// paging parameters and no count method.
    /// </summary>
    public interface IReferenceService
    {
        //Category
        int CategoryRetrieveRecordCount(string categoryCode, string searchField, string searchValue);
        /// <summary>
        /// Takes the same categoryCode, searchField and searchValue as CategoryRetrieveRecordCount,
        /// so a page count matches the listed rows.
        /// </summary>
        IList<CategoryModel> CategoryRetrieve(string categoryCode, string searchField, string searchValue, int currentPage, int recordPerPage);
        //SubCategory
        int SubCategoryRetrieveRecordCount(string categoryCode, string subCategoryCode, string searchField, string searchValue);
        /// <summary>
        /// Subcategory filters take the parent categoryCode ahead of the subcategory's own code, so
        /// one listing can be limited to one branch.
        /// </summary>
        IList<SubCategoryModel> SubCategoryRetrieve(string categoryCode, string subCategoryCode, string searchField, string searchValue, int currentPage, int recordPerPage);
        //Feature
        int FeatureRetrieveRecordCount(string categoryCode, string subCategoryCode, string featureCode, string searchField, string searchValue);
        /// <summary>
        /// Each level down adds one code to the filter list. Features take the category and
        /// subcategory codes, in that order, then their own featureCode.
        /// </summary>
        IList<FeatureModel> FeatureRetrieve(string categoryCode, string subCategoryCode, string featureCode, string searchField, string searchValue, int currentPage, int recordPerPage);
        //Attribute
        int AttributeRetrieveRecordCount(string categoryCode, string subCategoryCode, string featureCode, string attributeId, string searchField, string searchValue);
        /// <summary>
        /// At their own level, attributes are filtered by an id, attributeId, rather than a code.
        /// ListedValueRetrieve below takes that same attributeId as its only argument.
        /// </summary>
        IList<AttributeModel> AttributeRetrieve(string categoryCode, string subCategoryCode, string featureCode, string attributeId, string searchField, string searchValue, int currentPage, int recordPerPage);
        //Listed Value
        IList<ListedValueModel> ListedValueRetrieve(string attributeId);
        //Kugi Tree
        IList<KugiTreeModel> KugiTreeRetrieve();
        //Kugi Search
        int KugiSearchRetrieveRecordCount(string searchValue);
        /// <summary>
        /// Unlike its count method, this takes a searchType, which KugiSearchRetrieveRecordCount
        /// cannot reflect. A zero page and page size return every row of the type, for a total.
        /// </summary>
        IList<SearchResultModel> KugiSearchRetrieve(int searchType, string searchValue, int currentPage, int recordPerPage);
        //Feature Catalogue
        int FeatureCatalogueRetrieveRecordCount(string id, string searchField, string searchValue);
        /// <summary>
        /// Keyed by the catalogue id, with the same searchField and searchValue pair as the count
        /// above.
        /// </summary>
        IList<FeatureCatalogueModel> FeatureCatalogueRetrieve(string id, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// The caller supplies the catalogue id, unlike InstitutionTypeCreate, IdentityTypeCreate
        /// and UserCreate, which take no id of their own. versionDate is a nullable DateTime, while
        /// definition-source dates below are passed as plain strings.
        /// </summary>
        string FeatureCatalogueCreate(string id, string scope, string fieldApplication, string versionNumber, DateTime? versionDate, string individualName, string organisationName, string phoneVoice, string phoneFacsimile, string deliveryPoint, string city, string administrativeArea, string postalCode, string country, string electronicMailAddress, string role, string functionalLanguage);
        /// <summary>
        /// Same 17 parameters in the same order as FeatureCatalogueCreate. Here id selects the
        /// existing record to change.
        /// </summary>
        string FeatureCatalogueUpdate(string id, string scope, string fieldApplication, string versionNumber, DateTime? versionDate, string individualName, string organisationName, string phoneVoice, string phoneFacsimile, string deliveryPoint, string city, string administrativeArea, string postalCode, string country, string electronicMailAddress, string role, string functionalLanguage);
        /// <summary>
        /// Takes only the catalogue id.
        /// </summary>
        string FeatureCatalogueDelete(string id);
        //Definition Source
        int DefinitionSourceRetrieveRecordCount(string id, string searchField, string searchValue);
        IList<DefinitionSourceModel> DefinitionSourceRetrieve(string id, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// date and dateType are text, so this signature fixes no date format. idFeatureCatalog
        /// links the source to a feature catalogue.
        /// </summary>
        string DefinitionSourceCreate(string id, string date, string dateType, string edition, string organisationName, string role, string otherCitationDetails, string idFeatureCatalog);
        /// <summary>
        /// Same parameter list and order as DefinitionSourceCreate, with id selecting the source to
        /// change.
        /// </summary>
        string DefinitionSourceUpdate(string id, string date, string dateType, string edition, string organisationName, string role, string otherCitationDetails, string idFeatureCatalog);
        /// <summary>
        /// Takes only the key of the definition source.
        /// </summary>
        string DefinitionSourceDelete(string idDefinitionSource);
        //ProposalCategory
        int ProposalCategoryRetrieveRecordCount(string categoryId, string searchField, string searchValue);
        /// <summary>
        /// Proposal listings filter by the proposed item's own id. CategoryRetrieve, by contrast,
        /// filters by a code.
        /// </summary>
        IList<ProposalCategoryModel> ProposalCategoryRetrieve(string categoryId, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// The defsrc parameters match DefinitionSourceCreate's date, dateType, edition,
        /// organisationName, role and otherCitationDetails one for one, so a proposal carries its
        /// source details inline. There is no categoryId here; Update adds it as its first
        /// parameter.
        /// </summary>
        string ProposalCategoryCreate(
            string typeName,
            string definition,
            bool? isAbstract,
            string aliases,
            string idFeatureCatalogue,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Same as ProposalCategoryCreate's 14 parameters with categoryId in front; every other
        /// position is unchanged, so both calls can share one argument order.
        /// </summary>
        string ProposalCategoryUpdate(
            string categoryId,
            string typeName,
            string definition,
            bool? isAbstract,
            string aliases,
            string idFeatureCatalogue,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Takes only the proposal's id.
        /// </summary>
        string ProposalCategoryDelete(string categoryId);
        /// <summary>
        /// Takes only the proposal's id and returns a string like the other edit methods.
        /// </summary>
        string ProposalCategoryValidation(string categoryId);
        //ProposalSubCategory
        int ProposalSubCategoryRetrieveRecordCount(string subCategoryId, string categoryId, string categoryCode, string searchField, string searchValue);
        /// <summary>
        /// Filters by the subcategory's own id and by both the id and the code of its parent
        /// category.
        /// </summary>
        IList<ProposalSubCategoryModel> ProposalSubCategoryRetrieve(string subCategoryId, string categoryId, string categoryCode, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// Names the parent category twice, as categoryId and as categoryCode, before the shared
        /// typeName to idUser block.
        /// </summary>
        string ProposalSubCategoryCreate(
            string categoryId,
            string categoryCode,
            string typeName,
            string definition,
            bool? isAbstract,
            string aliases,
            string idFeatureCatalogue,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Same as ProposalSubCategoryCreate with subCategoryId prepended.
        /// </summary>
        string ProposalSubCategoryUpdate(
            string subCategoryId,
            string categoryId,
            string categoryCode,
            string typeName,
            string definition,
            bool? isAbstract,
            string aliases,
            string idFeatureCatalogue,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Takes only the subcategory proposal's id.
        /// </summary>
        string ProposalSubCategoryDelete(string subCategoryId);
        /// <summary>
        /// Takes only the subcategory proposal's id.
        /// </summary>
        string ProposalSubCategoryValidation(string subCategoryId);
        //ProposalFeature
        int ProposalFeatureRetrieveRecordCount(string featureId, string subCategoryId, string subCategoryCode, string searchField, string searchValue);
        /// <summary>
        /// Filters by the parent subcategory's id and code only. The category does not appear here,
        /// although Create takes it.
        /// </summary>
        IList<ProposalFeatureModel> ProposalFeatureRetrieve(string featureId, string subCategoryId, string subCategoryCode, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// Carries the full parent chain, category then subcategory, each as an id and code pair,
        /// then the shared descriptive, defsrc and proposal fields.
        /// </summary>
        string ProposalFeatureCreate(
            string categoryId,
            string categoryCode,
            string subCategoryId,
            string subCategoryCode,
            string typeName,
            string definition,
            bool? isAbstract,
            string aliases,
            string idFeatureCatalogue,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Same as ProposalFeatureCreate with featureId prepended.
        /// </summary>
        string ProposalFeatureUpdate(
            string featureId,
            string categoryId,
            string categoryCode,
            string subCategoryId,
            string subCategoryCode,
            string typeName,
            string definition,
            bool? isAbstract,
            string aliases,
            string idFeatureCatalogue,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Takes only the feature proposal's id.
        /// </summary>
        string ProposalFeatureDelete(string featureId);
        /// <summary>
        /// Takes only the feature proposal's id.
        /// </summary>
        string ProposalFeatureValidation(string featureId);
        //ProposalAttribute
        int ProposalAttributeRetrieveRecordCount(string attributeId, string featureId, string featureCode, string searchField, string searchValue);
        /// <summary>
        /// Filters by the parent feature's id and code, plus the attribute's own id.
        /// </summary>
        IList<ProposalAttributeModel> ProposalAttributeRetrieve(string attributeId, string featureId, string featureCode, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// Attribute proposals take no typeName, isAbstract, aliases or idFeatureCatalogue. Instead
        /// they take code, a nullable cardinality, valueMeasurementUnit and valueType, and the
        /// parent chain reaches down to the feature.
        /// </summary>
        string ProposalAttributeCreate(
            string categoryId,
            string categoryCode,
            string subCategoryId,
            string subCategoryCode,
            string featureId,
            string featureCode,
            string definition,
            int? cardinality,
            string code,
            string valueMeasurementUnit,
            string valueType,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Same as ProposalAttributeCreate with attributeId prepended.
        /// </summary>
        string ProposalAttributeUpdate(
            string attributeId,
            string categoryId,
            string categoryCode,
            string subCategoryId,
            string subCategoryCode,
            string featureId,
            string featureCode,
            string definition,
            int? cardinality,
            string code,
            string valueMeasurementUnit,
            string valueType,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Takes only the attribute proposal's id.
        /// </summary>
        string ProposalAttributeDelete(string attributeId);
        /// <summary>
        /// Takes only the attribute proposal's id.
        /// </summary>
        string ProposalAttributeValidation(string attributeId);
        //ProposalListedValue
        int ProposalListedValueRetrieveRecordCount(string listedValueId, string attributeId, string attributeCode, string searchField, string searchValue);
        /// <summary>
        /// Filters by the parent attribute's id and code, plus the listed value's own id.
        /// </summary>
        IList<ProposalListedValueModel> ProposalListedValueRetrieve(string listedValueId, string attributeId, string attributeCode, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// Carries the deepest chain, four id and code pairs from category down to attribute. The
        /// value itself is described by label and definition only, and no idFeatureCatalogue is
        /// taken.
        /// </summary>
        string ProposalListedValueCreate(
            string categoryId,
            string categoryCode,
            string subCategoryId,
            string subCategoryCode,
            string featureId,
            string featureCode,
            string attributeId,
            string attributeCode,
            string label,
            string definition,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Same as ProposalListedValueCreate with listedValueId prepended.
        /// </summary>
        string ProposalListedValueUpdate(
            string listedValueId,
            string categoryId,
            string categoryCode,
            string subCategoryId,
            string subCategoryCode,
            string featureId,
            string featureCode,
            string attributeId,
            string attributeCode,
            string label,
            string definition,
            string defsrcDate,
            string defsrcDateType,
            string defsrcEdition,
            string defsrcOrganisationName,
            string defsrcRole,
            string defsrcOtherCitationDetails,
            int proposalType,
            int proposalStatus,
            string idUser
        );
        /// <summary>
        /// Takes only the listed-value proposal's id.
        /// </summary>
        string ProposalListedValueDelete(string listedValueId);
        /// <summary>
        /// Takes only the listed-value proposal's id.
        /// </summary>
        string ProposalListedValueValidation(string listedValueId);
        //Institution Type
        int InstitutionTypeRetrieveRecordCount(string idInstitutionType, string searchField, string searchValue);
        IList<InstitutionTypeModel> InstitutionTypeRetrieve(string idInstitutionType, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// Takes only a description; no id is passed in, while Update and Delete both need
        /// idInstitutionType.
        /// </summary>
        string InstitutionTypeCreate(string description);
        string InstitutionTypeUpdate(string idInstitutionType, string description);
        string InstitutionTypeDelete(string idInstitutionType);
        //Identity Type
        int IdentityTypeRetrieveRecordCount(string idIdentityType, string searchField, string searchValue);
        IList<IdentityTypeModel> IdentityTypeRetrieve(string idIdentityType, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// Like InstitutionTypeCreate, takes only a description. The id appears only in Update and
        /// Delete.
        /// </summary>
        string IdentityTypeCreate(string description);
        string IdentityTypeUpdate(string idIdentityType, string description);
        string IdentityTypeDelete(string idIdentityType);
        //Institution
        int InstitutionRetrieveRecordCount(string idInstitution, string searchField, string searchValue);
        IList<InstitutionModel> InstitutionRetrieve(string idInstitution, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// An institution links to an institution type through idInstitutionType. Address, contact
        /// and contact-person details are separate plain strings.
        /// </summary>
        string InstitutionCreate(
                    string idInstitutionType,
                    string name,
                    string address1,
                    string address2,
                    string city,
                    string postalCode,
                    string telpHp,
                    string fax,
                    string website,
                    string email,
                    string description,
                    string contactPerson,
                    string contactPersonRole,
                    string contactPersonTelp
        );
        /// <summary>
        /// Same as InstitutionCreate with idInstitution prepended.
        /// </summary>
        string InstitutionUpdate(
                    string idInstitution,
                    string idInstitutionType,
                    string name,
                    string address1,
                    string address2,
                    string city,
                    string postalCode,
                    string telpHp,
                    string fax,
                    string website,
                    string email,
                    string description,
                    string contactPerson,
                    string contactPersonRole,
                    string contactPersonTelp
        );
        /// <summary>
        /// Takes only idInstitution.
        /// </summary>
        string InstitutionDelete(string idInstitution);
        //User
        int UserRetrieveRecordCount(string idUser, string searchField, string searchValue);
        IList<UserModel> UserRetrieve(string idUser, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// Takes no status, because userStatus is set only through UserUpdate. Identity type and
        /// institution each come as an id plus an "other" string, passed side by side.
        /// </summary>
        string UserCreate(
                    string username,
                    string password,
                    string email,
                    string fullname,
                    string idIdentityType,
                    string otherIdentityType,
                    string identityNumber,
                    string idInstitution,
                    string otherInstitution,
                    string description
        );
        /// <summary>
        /// Takes idUser first and adds userStatus at the end. The password is a parameter here too,
        /// so every update call passes one.
        /// </summary>
        string UserUpdate(
                    string idUser,
                    string username,
                    string password,
                    string email,
                    string fullname,
                    string idIdentityType,
                    string otherIdentityType,
                    string identityNumber,
                    string idInstitution,
                    string otherInstitution,
                    string description,
                    int userStatus
        );
        /// <summary>
        /// Takes only idUser.
        /// </summary>
        string UserDelete(string idUser);
        //Institution Data
        int InstitutionDataRetrieveRecordCount(string idInstitutionData, string idInstitution, string keyword, string searchField, string searchValue);
        /// <summary>
        /// Besides its own id, a listing can be narrowed by the owning institution and by keyword.
        /// </summary>
        IList<InstitutionDataModel> InstitutionDataRetrieve(string idInstitutionData, string idInstitution, string keyword, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// Each record holds wms, wfs, wcs, iso19119 and fgdc strings beside a keyword and
        /// description, and is tied to an institution by idInstitution.
        /// </summary>
        string InstitutionDataCreate(
                    string idInstitution,
                    string keyword,
                    string wms,
                    string wfs,
                    string wcs,
                    string iso19119,
                    string fgdc,
                    string description
        );
        /// <summary>
        /// Same as InstitutionDataCreate with idInstitutionData prepended.
        /// </summary>
        string InstitutionDataUpdate(
                    string idInstitutionData,
                    string idInstitution,
                    string keyword,
                    string wms,
                    string wfs,
                    string wcs,
                    string iso19119,
                    string fgdc,
                    string description
        );
        /// <summary>
        /// Takes only idInstitutionData.
        /// </summary>
        string InstitutionDataDelete(string idInstitutionData);
        //Institution Data Service
        int InstitutionDataServiceRetrieveRecordCount(string idInstitutionDataService, string idInstitutionData, string searchField, string searchValue);
        /// <summary>
        /// Only a count and a paged retrieve exist for data services, keyed by the parent
        /// idInstitutionData; no create, update or delete is declared.
        /// </summary>
        IList<InstitutionDataServiceModel> InstitutionDataServiceRetrieve(string idInstitutionDataService, string idInstitutionData, string searchField, string searchValue, int currentPage, int recordPerPage);
        /// <summary>
        /// Unlike the other user methods, takes username and password instead of idUser, and
        /// returns a UserModel rather than a string.
        /// </summary>
        UserModel UserLogin(string username, string password);
        /// <summary>
        /// Returns the whole category, subcategory and feature menu tree in one list, with no
        /// filter, paging or count method.
        /// </summary>
        IList<KugiTreeMenuModel> KugiTreeMenuRetrieve();
    }
}
