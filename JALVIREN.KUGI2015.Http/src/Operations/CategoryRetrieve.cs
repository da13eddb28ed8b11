using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    /// <summary>
    /// Retrieve Category
    /// </summary>
    [DataContract(Namespace = "http://schemas.example/types")]
    public class CategoryRetrieve
    {
        /// <summary>
        /// Category Code
        /// </summary>
        [DataMember]
        public string CategoryCode { get; set; }

        /// <summary>
        /// Search Field
        /// </summary>
        [DataMember]
        public string SearchField { get; set; }

        /// <summary>
        /// Search Value
        /// </summary>
        [DataMember]
        public string SearchValue { get; set; }

        /// <summary>
        /// Current Page
        /// </summary>
        [DataMember]
        public int CurrentPage { get; set; }

        /// <summary>
        /// Record Per Page
        /// </summary>
        [DataMember]
        public int RecordPerPage { get; set; }
    }
}
