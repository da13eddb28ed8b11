/*
 * Describes one node of a nested menu: id, text, state, one attributes object and child nodes of
 * the same type, so a whole tree hangs from a root.
 */
using System.Collections.Generic;
namespace JALVIREN.KUGI2015.Model.Mapping
{
    /// <summary>
    /// Kelas untuk menampung atau memetakan entitas KugiTreeMenu
    /// </summary>
    public class KugiTreeMenuModel
    {
        private string _id,
                       _text,
                       _state;
        private KugiTreeMenuAttributeModel _attributes;
        /// <summary>
        /// Null until assigned, so a leaf may carry either null or an empty list here.
        /// </summary>
        private IList<KugiTreeMenuModel> _children;

        /// <summary>
        /// Property names are lowercase, unlike the other models; code reading them by name depends
        /// on that spelling.
        /// </summary>
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string text
        {
            get { return _text; }
            set { _text = value; }
        }

        public KugiTreeMenuAttributeModel attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        public string state
        {
            get { return _state; }
            set { _state = value; }
        }

        public IList<KugiTreeMenuModel> children
        {
            get { return _children; }
            set { _children = value; }
        }
    }
}
