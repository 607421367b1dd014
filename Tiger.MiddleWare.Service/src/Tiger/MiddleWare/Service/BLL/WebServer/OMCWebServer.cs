/*
 * Serves static files from a configured web root over HttpListener and gates selected HTML pages
 * by a login name, per-device-type license counts and a global switch. Initialize stores the port,
 * root and default page in static fields, and Start must be called after it because it reads the
 * port. Each request is handled in OnWebResponse, which re-arms the listener first, maps the raw
 * URL to a file path, checks with IsUnderWebroot that the path stays inside the root, and then
 * writes bytes with a MIME type picked from the file extension. All state is static and shared by
 * every request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.IO;
using Tiger.MiddleWare.Models;
using Tiger.Utility;

namespace Tiger.MiddleWare.Service.BLL.WebServer
{
    public class OMCWebServer
    {
        /// <summary>
        /// When false, any listed page outside _not_validate_htmlnames is answered with status 203
        /// and body "3" instead of its content.
        /// </summary>
        public static bool OmcChange = false;

        static HttpListener _httpListener = new HttpListener();

        static string _webroot = String.Empty;


        static string _defaultpage = String.Empty;
        static int _port = 0;

        /// <summary>
        /// Initialize always returns this one object, and all settings live in static fields, so
        /// calling Initialize again replaces the settings for everything.
        /// </summary>
        static OMCWebServer _instance = new OMCWebServer();
        /// <summary>
        /// Only paths in this list, relative to the web root with forward slashes, are served as
        /// HTML; any other .html file gets status 203 and body "2".
        /// </summary>
        static List<string> _htmlnames = new List<string>
        {
            "oh.html", //首页
            "report.html", //报表
            "dispatch.html", //派单
            "needs.html", //自勤
            "CloseDishOrder.html", //单下结
            "CloseTableOrder.html", //单台结
            "CloseBill.html", //结账
            "TodayBill.html", //当前账单
            "ReprintBill.html",//重印账单
            "Takeout.html", //外卖
            "NetOrder.html", //网单下结
            "queue.html", // 排队
            "RetailProduct.html", //零售
            "ManageExpense.html", //管理费
            "EntrustBill.html", //代客账务
            "sr/AccountTransfer.html", //转账户
            "sr/Recharge.html", //会员充值赠送等
            "login_1.html", //手机登录
            "ApplyTheBill.html", //手机申请账
            "org.html", // 服务终端
            "sr/cardmanage.html", // 充值卡管理
            "sr/ReserveRecharge.html", // 储值充值
            "ac/findaccnt.html", //挂账人
            "ac/reimbursement.html" //报销
        };

        /// <summary>
        /// Pages here are served even while OmcChange is false.
        /// </summary>
        static List<string> _not_validate_htmlnames = new List<string>
        {
            "dispatch.html" //派单
        };

        /// <summary>
        /// Maps a page to the device type whose license count limits it; pages absent here need no
        /// name and no license slot.
        /// </summary>
        static List<OMCHtmlGroup> _omc_html_group = new List<OMCHtmlGroup>
        {
            //mob
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "CloseDishOrder.html"},//单下结
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "CloseTableOrder.html"}, //单台结
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "CloseBill.html"},//结账
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "TodayBill.html"}, //当前账单
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "ReprintBill.html"},//重印账单
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "Takeout.html"}, //外卖
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "NetOrder.html"}, //网单下结
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "queue.html"}, // 排队
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "RetailProduct.html"}, //零售
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "ManageExpense.html"}, //管理费
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "EntrustBill.html"}, //代客账务
            new OMCHtmlGroup{SelfPosType = SelfPosType.MOB,HtmlName = "sr/AccountTransfer.html"}, //转账户

            //pad
            new OMCHtmlGroup{SelfPosType = SelfPosType.PAD,HtmlName = "sr/Recharge.html"}, //会员充值赠送等
            new OMCHtmlGroup{SelfPosType = SelfPosType.PAD,HtmlName = "login_1.html"}, //手机登录
            new OMCHtmlGroup{SelfPosType = SelfPosType.PAD,HtmlName = "ApplyTheBill.html"}, //手机申请账

            //pc
            new OMCHtmlGroup{SelfPosType = SelfPosType.PC,HtmlName = "org.html"} // 服务终端
        };
        /// <summary>
        /// Keys are lowercase extensions without the dot and the lookup is case-sensitive, so
        /// ".HTML" falls back to the "default" entry.
        /// </summary>
        static Dictionary<string, string> MIME_Type = new Dictionary<string, string>{
            { "htm", "text/html" },
            { "html", "text/html" },
            { "xhtml", "text/html" },
            { "css", "text/css" },
            { "js", "application/x-javascript" },
            { "json", "application/json" },
            { "xml", @"text/xml" },
            { "txt", "text/plain" },
            { "png", "image/png" },
            { "gif", "image/gif" },
            { "bmp", @"image/bmp" },
            { "ico", @"image/x-icon" },
            { "jpg", "image/jpeg" },
            { "jpeg", "image/jpeg" },
            { "mp3", "audio/mp3" },
            { "mp4", "video/mpeg4" },
            { "default", @"application/octet-stream" }
        };

        #region 构造函数

        /// <summary>
        /// An empty or null webroot is rejected before any field is changed.
        /// </summary>
        public static OMCWebServer Initialize(int port, string webroot, string defaultpage = "index.html")
        {
            if (string.IsNullOrEmpty(webroot))
            {
                throw new ArgumentNullException("\u53f8\u673a\u4f1a\u8bdd\u76ee\u5f55\u9877\u7684");
            }
            _webroot = webroot;
            _port = port;
            _defaultpage = defaultpage;
            return _instance;
        }

        #endregion

        #region 启动

        /// <summary>
        /// Returns false and logs if adding the prefix or starting fails; otherwise only the first
        /// accept is queued here and OnWebResponse keeps the loop going.
        /// </summary>
        public bool Start()
        {
            try
            {
                _httpListener.Prefixes.Add(string.Format("http://*:{0}/", _port));
                _httpListener.Start();
                LogUtility.WriteSysLog("\u5317\u5bb6\u7231\u7233\u59d2\u7d27\u5a0c");
                _httpListener.BeginGetContext(new AsyncCallback(OnWebResponse), _httpListener);
            }
            catch (Exception ex)
            {
                LogUtility.WriteErrorLog(string.Format("\u53f8\u673a\u4f1a\u8bdd\u76ee\u5f55\u9877\u7684", ex.ToString()));
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Async callback for one request; it queues the next accept before doing its own work, so
        /// later requests can be handled while this one is still being served.
        /// </summary>
        static void OnWebResponse(IAsyncResult ar)
        {
            try
            {
                var listener = ar.AsyncState as HttpListener;
                var context = listener.EndGetContext(ar);
                Thread.Sleep(1);
                // Re-arming here, before any step that can throw, keeps the listener accepting
                // even if this request fails.
                listener.BeginGetContext(new AsyncCallback(OnWebResponse), listener);
                var req = context.Request;
                var resp = context.Response;
                var useragent = req.UserAgent;
                var htmlpath = req.RawUrl;
                string path = string.Empty;
                // Three URL shapes: the root maps to the default page, a URL with no dot is
                // treated as a folder holding the default page, and anything else maps straight to
                // a file.
                if (htmlpath == "" || htmlpath == "/")
                {
                    path = Path.Combine(_webroot, _defaultpage);
                }
                else if (htmlpath.IndexOf('.') == -1)
                {
                    path = Path.Combine(_webroot, Path.Combine(htmlpath.Substring(1), _defaultpage));
                }
                else
                {
                    // The query string is cut off here, so "/sr/Recharge.html?name=x" becomes
                    // webroot + "\sr/Recharge.html".
                    int ps = htmlpath.IndexOf('?');
                    if (ps > -1)
                    {
                        path = _webroot + "\\" + htmlpath.Substring(1, ps - 1);
                    }
                    else
                    {
                        path = _webroot + "\\" + htmlpath.Substring(1);
                    }
                }

                // The extension without its dot drives both the HTML checks and the content type.
                string ext = Path.GetExtension(path).Substring(1);
                byte[] b = null;
                // Paths that resolve outside the root, for example through "..", get the same 404
                // as missing files.
                if (!IsUnderWebroot(path) || !File.Exists(path))
                {
                    b = Encoding.UTF8.GetBytes("404");
                    resp.StatusCode = 404;
                }
                else
                {
                    try
                    {
                        var validate = true;

                        if (ext == "html")
                        {
                            // Strips the root and normalizes separators so the name matches the
                            // list entries; the example above yields "sr/Recharge.html".
                            var fileName = path.Substring(_webroot.Length).TrimStart('\\', '/').Replace('\\', '/');

                            // Grouped pages attach a session and record the device type for it
                            // before the name check.
                            if (_omc_html_group.Any(t => t.HtmlName == fileName))
                            {
                                var temp = _omc_html_group.Where(t => t.HtmlName == fileName).FirstOrDefault();
                                OMCSession session = OMCSessionManager.GetOrCreateSession(context);
                                session.SelfPosType = temp.SelfPosType;

                                var name = req.QueryString["name"];
                                // A missing name query value gives status 203 with body "1".
                                if (string.IsNullOrEmpty(name))
                                {
                                    validate = false;
                                    b = Encoding.UTF8.GetBytes("1");
                                    resp.StatusCode = 203;
                                }
                                else if (!name.StartsWith("admin"))
                                {
                                    int count = OMCSessionManager.GetSessionCount(temp.SelfPosType, session.Identity);

                                    // With no registration entry for this device type, maxCount
                                    // stays 0, so every non-admin request on a grouped page
                                    // reaches the limit branch.
                                    int maxCount = 0;
                                    if (MiddleWareController.OMCRegisterInfos.Any(t => t.SelfPosType == temp.SelfPosType))
                                    {
                                        maxCount = MiddleWareController.OMCRegisterInfos.Where(t => t.SelfPosType == temp.SelfPosType).FirstOrDefault().LicenseCount;
                                    }
                                    // At or over the limit, the session is removed and the
                                    // register page is sent with status 203.
                                    if (count >= maxCount)
                                    {
                                        OMCSessionManager.Instance.RemoveSession(session.Identity);
                                        validate = false;
                                        b = File.ReadAllBytes(Path.Combine(_webroot, "register.html"));
                                        resp.StatusCode = 203;
                                    }
                                    session.Verify = true;
                                }
                            }

                            // These checks run after the group checks and overwrite their body, so
                            // a grouped page blocked by OmcChange answers "3" even when it earlier
                            // got "1" or the register page.
                            if (!_htmlnames.Contains(fileName))
                            {
                                validate = false;
                                b = Encoding.UTF8.GetBytes("2");
                                resp.StatusCode = 203;
                            }
                            else if (!_not_validate_htmlnames.Contains(fileName) && !OmcChange)
                            {
                                validate = false;
                                b = Encoding.UTF8.GetBytes("3");
                                resp.StatusCode = 203;
                            }
                        }

                        // Only a request that passed every check gets the file itself with status
                        // 200.
                        if (validate)
                        {
                            b = File.ReadAllBytes(path);
                            resp.StatusCode = 200;
                        }
                    }
                    catch (Exception)
                    {
                        // On a read failure b may still be null, and the write below then fails
                        // inside the outer try.
                        resp.StatusCode = 500;
                    }
                }
                if (MIME_Type.ContainsKey(ext))
                    resp.ContentType = MIME_Type[ext];
                else
                    resp.ContentType = MIME_Type["default"];
                // Allows pages from any origin to call this server from a browser.
                resp.Headers.Add("Access-Control-Allow-Origin", "*");
                resp.ContentEncoding = Encoding.UTF8;
                var output = resp.OutputStream;
                // The using block disposes the stream and finally closes the response, so each
                // request is closed once the write succeeds or fails.
                using (output)
                {
                    try
                    {
                        output.Write(b, 0, b.Length);
                    }
                    catch(Exception ex)
                    {
                        // A failed write is logged; the status is set after body writing began, so
                        // the client may not see it.
                        resp.StatusCode = 500;
                        LogUtility.WriteErrorLog(string.Format("\u53f8\u673a\u4f1a\u8bdd\u76ee\u5f55\u9877\u7684", ex.ToString()));
                    }
                    finally{
                        resp.Close();
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Resolves both paths to full form and compares them by prefix, ignoring case.
        /// </summary>
        private static bool IsUnderWebroot(string path)
        {
            try
            {
                string root = Path.GetFullPath(_webroot);
                // The trailing separator keeps a sibling such as "C:\web2" from matching the root
                // "C:\web".
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                string full = Path.GetFullPath(path);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any path that cannot be resolved counts as outside the root and leads to a 404.
                return false;
            }
        }

    }
}
