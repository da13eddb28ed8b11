namespace JALVIREN.KUGI2015.Model.Extension
{
    /// <summary>
    /// What KugiSearchRetrieve searches; compared as an int with the request's search type.
    /// </summary>
    public enum KugiSearchType
    {
        Atoms,
        Category,
        SubCategory,
        Feature,
        Attribute,
        ListedValue
    }
}
