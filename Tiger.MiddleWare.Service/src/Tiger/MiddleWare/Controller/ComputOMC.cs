using Tiger.MiddleWare.Models.MonitoerInfo;
using Tiger.MiddleWare.Service.BLL.Monitoer;

namespace Tiger.MiddleWare.Controller
{
    /// <summary>
    /// OMC（信息屏）参数与模板：交给 MonitoerHelper 的同名查询
    /// </summary>
    public static class ComputOMC
    {
        /// <summary>
        /// 数据库连接配置
        /// </summary>
        public class DatabaseConfig
        {
            public string Config { get; set; }
        }

        public static MonitoerResult QueryOptions(string option_key)
        {
            return MonitoerHelper.GetOption(option_key);
        }

        public static MonitoerResult GetTemplate(int com_no)
        {
            return MonitoerHelper.GetTemplate(com_no);
        }

        public static MonitoerResult GetTemplateByScreenNo(string screen_no)
        {
            return MonitoerHelper.GetTemplateByScreenNo(screen_no);
        }

        public static MonitoerResult DelTemplate(int com_no)
        {
            return MonitoerHelper.DelTemplate(com_no);
        }

        public static MonitoerResult AddTemplate(string template_name, int template_type)
        {
            return MonitoerHelper.AddTemplate(template_name, template_type);
        }

        /// <summary>
        /// 当前数据库连接
        /// </summary>
        public static DatabaseConfig GetDatabaseConfig(Tiger.MiddleWare.Business.GlobalHelper global)
        {
            return new DatabaseConfig { Config = global.Connect };
        }
    }
}
