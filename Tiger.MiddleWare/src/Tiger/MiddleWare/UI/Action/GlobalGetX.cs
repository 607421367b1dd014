namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// Stand-in for the packer's hidden-string table that the helpers read through
    /// GlobalGetX.GetString(id). It decodes nothing: it returns the id as text, so that a value
    /// written and read under the same hidden name still meets, and nothing hidden is shown.
    /// </summary>
    public static class GlobalGetX
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
