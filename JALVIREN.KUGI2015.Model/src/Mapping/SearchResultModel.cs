/*
 * Holds one search hit as plain strings: code, name, descriptive text, value unit and type, and a
 * Url. Nothing is checked or given a default.
 */
using System;

namespace JALVIREN.KUGI2015.Model.Mapping
{
    public class SearchResultModel
    {
        public String Code { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public String Definition { get; set; }
        public String Alias { get; set; }
        public String ValueMeasurementUnit { get; set; }
        public String ValueType { get; set; }
        public String Url { get; set; }
    }
}
