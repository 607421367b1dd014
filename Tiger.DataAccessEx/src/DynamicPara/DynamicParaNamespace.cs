namespace Tiger.DataAccessEx.DynamicPara
{
    /// <summary>
    /// ObmeNia.Service's ClientService imports this namespace but uses nothing from it, and no file
    /// of this source declares a type in it; this empty marker only lets the import resolve.
    /// </summary>
    public static class DynamicParaNamespace
    {
    }
}
