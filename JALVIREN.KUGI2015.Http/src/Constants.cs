/*
 * Holds the XML namespace that every DataContract attribute in the operation classes uses.
 */
namespace JALVIREN.KUGI2015.Http
{
    public static class Constants
    {
        public const string JALVIREN_NAMESPACE = "http://schemas.geocatalog.example/types";
    }
}
