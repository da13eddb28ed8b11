/*
 * Holds one flat tree entry: its Kode, Nama, the Kode of its parent, an Id and five link strings.
 * Each property only stores and returns its field, so unset values read as null.
 */
namespace JALVIREN.KUGI2015.Model.Mapping
{
    /// <summary>
    /// Kelas untuk menampung atau memetakan entitas KugiTree
    /// </summary>
    public class KugiTreeModel
    {
        private string _kode;
        private string _nama;
        /// <summary>
        /// The parent is kept as a string, not a reference, so this class links nothing itself and
        /// does not check that the value matches any other entry's Kode.
        /// </summary>
        private string _kodeParent;
        private string _linkUrl;
        /// <summary>
        /// The link fields are independent strings; none is built from another or from Kode.
        /// </summary>
        private string _linkXml;
        private string _linkSql;
        private string _linkCsv;
        private string _linkPdf;
        private string _id;

        public string Kode
        {
            get { return _kode; }
            set { _kode = value; }
        }

        public string Nama
        {
            get { return _nama; }
            set { _nama = value; }
        }

        public string KodeParent
        {
            get { return _kodeParent; }
            set { _kodeParent = value; }
        }

        public string LinkUrl
        {
            get { return _linkUrl; }
            set { _linkUrl = value; }
        }

        public string LinkXml
        {
            get { return _linkXml; }
            set { _linkXml = value; }
        }

        public string LinkSql
        {
            get { return _linkSql; }
            set { _linkSql = value; }
        }

        public string LinkCsv
        {
            get { return _linkCsv; }
            set { _linkCsv = value; }
        }

        public string LinkPdf
        {
            get { return _linkPdf; }
            set { _linkPdf = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
