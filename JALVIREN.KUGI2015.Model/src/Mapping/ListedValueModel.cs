/*
 * Holds a listed value's code, code detail, label and definition as plain strings, with no
 * validation.
 */
namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class ListedValueModel
    {
        #region Public Properties

        public string Code { get; set; }

        public string CodeDetail { get; set; }

        public string Label { get; set; }

        public string Definition { get; set; }
        #endregion
    }
}
