/*
 * Extends BaseData with six string fields: version, app type, state, and a file's path, name and
 * URL.
 */
namespace ObmeNia.Service.Models
{
    public class BaVersion:BaseData
    {
        public string version { get; set;}
        public string app_type { get; set;}
        public string state { get; set; }
        public string path { get; set; }
        public string filename { get; set; }
        public string url { get; set; }
    }
}
