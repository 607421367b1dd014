/*
 * Holds a single business-analysis URL string, with no default or validation.
 */
namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    public class TigerBusinessAnalysisInfo
    {
        public TigerBusinessAnalysisInfo() { }
        public string TigerBusinessAnalysisHttpUrl { get; set; }
    }
}
