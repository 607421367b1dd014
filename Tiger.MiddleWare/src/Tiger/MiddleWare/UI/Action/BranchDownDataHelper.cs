using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// 机构数据下载设置：每个开通平台一份，存为系统参数
    /// </summary>
    internal static class BranchDownDataHelper
    {
        /// <summary>
        /// The system option that holds the settings of one platform, as JSON.
        /// </summary>
        private static string OptionName(OpenToolType type)
        {
            return "BranchDownData_" + (int)type;
        }

        /// <summary>
        /// Lists the branches (through the invoice page's branch query, without its "all" entry)
        /// with the download flag saved for the type; a branch never saved is not downloaded.
        /// </summary>
        public static bool GetBranchDownDataSetting(OpenToolType type, ref List<OpenToolBranchDownDataInfo> settings, ref string error)
        {
            settings = new List<OpenToolBranchDownDataInfo>();
            List<ListSource> branchs = null;
            if (!Invoice.BaseHelper._BaseHelper.GetBranchList(ref branchs, ref error))
            {
                return false;
            }
            List<OpenToolBranchDownDataInfo> saved = JsonConvert.DeserializeObject<List<OpenToolBranchDownDataInfo>>(GlobalHelper._Global.GetSysOptionValue(OptionName(type), "")) ?? new List<OpenToolBranchDownDataInfo>();
            foreach (ListSource branch in branchs.Skip(1))
            {
                settings.Add(new OpenToolBranchDownDataInfo()
                {
                    BranchNo = branch.Name,
                    BranchName = branch.Value,
                    Type = type,
                    IsDown = saved.Any(s => s.BranchNo == branch.Name && s.IsDown)
                });
            }
            return true;
        }

        public static bool SetBranchDownDataSetting(OpenToolType type, List<OpenToolBranchDownDataInfo> settings, ref string error)
        {
            if (!GlobalHelper._Global.SetSysOptionValue(OptionName(type), JsonConvert.SerializeObject(settings)))
            {
                error = "保存机构数据下载设置失败";
                return false;
            }
            return true;
        }
    }
}
