/*
 * Holds four string values as plain auto-properties, with no logic or validation.
 */
namespace Tiger.MiddleWare.Models
{
    public class Best3PayResultInfo
    {
        public string code { get; set; }
        public string trade_state { get; set; }
        public string trade_id { get; set; }
        public string err_msg { get; set; }
    }
}
