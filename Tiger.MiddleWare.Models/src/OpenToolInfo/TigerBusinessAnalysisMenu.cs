/*
 * Menu entry that pairs a numeric ID and a name with a checked flag, which defaults to false.
 */
namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    public class TigerBusinessAnalysisMenu
    {
        public TigerBusinessAnalysisMenu() { }
        public int MenuID { get; set; }
        public string MenuName { get; set; }
        public bool CheckState { get; set; }
    }
}
