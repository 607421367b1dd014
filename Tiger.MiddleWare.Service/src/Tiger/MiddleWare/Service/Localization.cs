namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 语言文本表: the service's numbered text table (GlobalHelper._Localization). The table's
    /// texts are not in the project's files; like the packer's string tables (stubs/Packer), a
    /// lookup hands back the number as text, so nothing is made up or shown.
    /// </summary>
    public class Localization
    {
        /// <summary>
        /// The text numbered id (the id itself, see the class summary).
        /// </summary>
        public string Translate(string id)
        {
            return id;
        }
    }
}
