using Newtonsoft.Json;

using Tiger.MiddleWare.Service.BLL.Monitoer;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// OMC 模板/参数接口的处理：交给 MonitoerHelper，结果以JSON返回
    /// </summary>
    public partial class ObmeNiaService
    {
        private static string SetTemplate(int action, string screen_no, string template_no, string template_desc, string template_group_no)
        {
            return JsonConvert.SerializeObject(MonitoerHelper.SetTemplate(int.Parse(screen_no), action, template_no, template_desc, template_group_no));
        }

        private static string GetTemplates()
        {
            return JsonConvert.SerializeObject(MonitoerHelper.GetTemplate());
        }

        private static string GetItems(int pageIndex, int pageSize, string sqlWhere)
        {
            return JsonConvert.SerializeObject(MonitoerHelper.GetItems(pageIndex, pageSize, sqlWhere));
        }

        private static string GetItemFull(int pageIndex, int pageSize, string sqlWhere)
        {
            return JsonConvert.SerializeObject(MonitoerHelper.GetItemFulls(pageIndex, pageSize, sqlWhere));
        }

        private static string OMCGetItemClassS()
        {
            return JsonConvert.SerializeObject(MonitoerHelper.GetItemClass());
        }

        private static string AddTmeplateItem(string action, string template_no, string item_no)
        {
            return JsonConvert.SerializeObject(MonitoerHelper.AddTmeplateItem(int.Parse(template_no), item_no));
        }

        private static string GetTemplateProperty(string template_no)
        {
            return JsonConvert.SerializeObject(MonitoerHelper.GetTemplateProperty(template_no));
        }

        private static string GetScreenTemplate(string screen_no)
        {
            return JsonConvert.SerializeObject(MonitoerHelper.GetScreenProperty(screen_no));
        }

        private static string GetImageInfo(int image_no)
        {
            return JsonConvert.SerializeObject(MonitoerHelper.GetImages(image_no));
        }

        private static string DelOption(string option_key)
        {
            return JsonConvert.SerializeObject(MonitoerHelper.DelOption(option_key));
        }

        private static string AddOptionS(string option_key, string option_value, string option_desc)
        {
            return JsonConvert.SerializeObject(MonitoerHelper.SetOption(option_key, option_desc, option_value));
        }
    }
}
