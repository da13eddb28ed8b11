/*
 * Pairs an institution type identifier, kept as a string, with its description.
 */
namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class InstitutionTypeModel
    {
        #region Public Properties

        public string IdInstitutionType { get; set; }

        public string Description { get; set; }

        #endregion
    }
}
