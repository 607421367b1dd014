using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;
using TigerData.Client.Model.ClientDataModels;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务端自动业务：全局配置建立后加载服务业务参数。
    /// </summary>
    public class AutoBusinessHelper
    {
        /// <summary>
        /// 加载各支付通道的系统参数（与 ObmeNiaService.EditPayParameter 重新加载的是同一组）；
        /// 每个失败的通道把原因追加到 msg，全部加载成功才返回 true。
        /// </summary>
        public bool LoadServiceBusiness(ref Message msg)
        {
            bool state = true;
            string message = "";

            if (BLL.Alipay.Config.LoadData(ref message) == false)
            {
                msg.Append(message);
                state = false;
            }
            message = "";
            if (BLL.LeShua.Config.LoadData(ref message) == false)
            {
                msg.Append(message);
                state = false;
            }
            message = "";
            if (BLL.FuYou.Config.LoadData(ref message) == false)
            {
                msg.Append(message);
                state = false;
            }
            message = "";
            if (BLL.lib.WxPayConfig.LoadData(ref message) == false)
            {
                msg.Append(message);
                state = false;
            }
            return state;
        }

        /// <summary>
        /// 本服务的产品序列号
        /// </summary>
        private static string SerialNo()
        {
            return ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);
        }

        /// <summary>
        /// 同步云域名地址：已保存的云域名（系统参数 TigerDomain，每行 "IP 域名"）写入 hosts，
        /// hosts 中同名的旧行被替换
        /// </summary>
        public void SyncTigerDomain()
        {
            try
            {
                string saved = GlobalHelper._Global.GetSysOptionValue("TigerDomain", "");
                if (string.IsNullOrEmpty(saved))
                {
                    return;
                }
                List<string> entries = saved.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Trim()).ToList();
                List<string> names = entries.Select(e => e.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).Last()).ToList();
                List<string> hosts = ZaldeRix.HostsHelper.GetHosts().Where(line => names.Any(n => line.Trim().EndsWith(" " + n) || line.Trim().EndsWith("\t" + n)) == false).ToList();
                hosts.AddRange(entries);
                ZaldeRix.HostsHelper.UpdateHosts(hosts);
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("同步云域名", ex.ToString());
            }
        }

        /// <summary>
        /// 登录云锁（序列号 + 本机网卡地址）；失败原因写入错误日志
        /// </summary>
        public void LoginYunDog()
        {
            try
            {
                string mac = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault() ?? "";
                W82RetMsg ret = GlobalHelper._Global.TigerYunDogHelper.Login(SerialNo(), mac);
                if (ret.State == false)
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase("云锁登录", ret.Msg);
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("云锁登录", ex.ToString());
            }
        }

        /// <summary>
        /// 花呗分期商户：读取已保存的分期设置，读取失败写入错误日志
        /// </summary>
        public void OpenAlipayFQSeller()
        {
            try
            {
                Dictionary<string, string> paras = new Dictionary<string, string>();
                W82RetMsg ret = GlobalHelper._Global.GetAlipayFQSetting(ref paras);
                if (ret.State == false)
                {
                    GlobalHelper._Global.WriterErrorLogToDataBase("花呗分期", ret.Msg);
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("花呗分期", ex.ToString());
            }
        }

        /// <summary>
        /// 下载升级包：云端有比本服务新的版本时下载到 temp\Update.zip（升级程序从那里解压）
        /// </summary>
        public void DownLoadUpgrade()
        {
            try
            {
                TigerSoftWareInfo current = new TigerSoftWareInfo
                {
                    SoftWareType = TigerSoftWareType.LocalCar,
                    VersionNo = Assembly.GetExecutingAssembly().GetName().Version.ToString()
                };
                TigerSoftWareInfo newer = GlobalHelper._Global.RalriTixHelper.GetTigerSoftUpgradeInfo(current, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                if (newer != null && newer.VersionNo != current.VersionNo)
                {
                    Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "temp"));
                    GlobalHelper._Global.RalriTixHelper.GetTigerSoftUpgradeContentInfo(newer, Path.Combine("temp", "Update.zip"), GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("下载升级包", ex.ToString());
            }
        }
    }
}
