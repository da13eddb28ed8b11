/*
 * Response contract for a tree menu retrieval. It carries State and Message plus two separate
 * lists serialized side by side: the tree menu models, and proposal subcategory models under
 * Children.
 */
using JALVIREN.KUGI2015.Model.Mapping;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JALVIREN.KUGI2015.Http.Operations
{
    [DataContract(Namespace = "http://schemas.geoportal.example/types")]
    public class KugiTreeMenuRetrieveResponse
    {
        [DataMember]
        public int State { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public List<KugiTreeMenuModel> KugiTreeMenus { get; set; }

        [DataMember]
        public List<ProposalSubCategoryModel> Children { get; set; }
    }
}
