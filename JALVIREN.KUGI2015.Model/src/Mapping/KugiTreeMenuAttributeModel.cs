/*
 * Bundles a url with three untyped string attributes as plain settable properties, without logic.
 */
namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class KugiTreeMenuAttributeModel
    {
        #region Public Properties
        public string url { get; set; }

        public string attribute1 { get; set; }

        public string attribute2 { get; set; }

        public string attribute3 { get; set; }

        #endregion
    }
}
