/*
 * Exposes a WCF service that runs named request objects: the request name is resolved to a type in
 * this assembly, the JSON payload is deserialized into it, and the object prepares its database
 * helper before it runs. Get returns the task's JSON string, Execute is a thin wrapper over Get,
 * and ExecuteExtend follows the same path for tasks that return bytes. Validata checks a request's
 * uuid and sign, calling ValidataDateTime to check the timestamp inside the sign and ValidataSign
 * to recompute the sign.
 */
using System;
using System.IO;
using System.Data;
using System.Linq.Expressions;
using ObmeNia.Service.InterFace;
using ObmeNia.Service.Models;
using ObmeNia.Service.Request;
using ObmeNia.Service.Tool;
using Newtonsoft.Json;
using System.Reflection;
using Newtonsoft.Json.Linq;
using System.ServiceModel;
using Tiger.DataAccessEx;
using System.Text;
using ObmeNia.Service.Utility;
using Globals.Result;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace ObmeNia.Service
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public partial class ClientService : IClient
    {
        public ClientService()
        {

        }
        static string _DefaultConnection;

        /// <summary>
        /// Only code inside this class can assign this value.
        /// </summary>
        public static string DefaultConnection
        {
            get { return _DefaultConnection; }
            private set { _DefaultConnection = value; }
        }



        public string Get(string name, string json)
        {
            IRequest task = null;
            name = name.Trim();
            json = json.Trim();
            // The type name is a fixed namespace prefix plus the trimmed request name.
            // CreateInstance returns null when no such type exists in the executing assembly, and
            // the code then takes the not-found branch.
            string typefullname = ConnectionSetting.Service_SoFile + "." + name;
            object obj_task = Assembly.GetExecutingAssembly().CreateInstance(typefullname);
            if (obj_task != null)
            {
                // The instance is used only to learn the type; the task that runs is a fresh
                // object built from the JSON.
                obj_task = JsonConvert.DeserializeObject(json, obj_task.GetType());
                task = (IRequest)obj_task;
            }

            if (task == null)
            {
                string notfound = "{" + string.Format("\"Result\":false,\"ErrKey\":\"{0}\"", "R_BaseErr.TaskBeFound") + "}";
                Logs.Debug("Task Not Found", "Request:" + name + " json:" + json);
                return notfound;
            }
            try
            {
                // The database helper must be set before Execute; if that fails, the failed result
                // is serialized and returned to the caller instead of running the task.
                TigerResult<connection> dbresult = task.SetDbHelper();
                if (!dbresult.Result)
                {
                    return JsonConvert.SerializeObject(dbresult);
                }

                return task.Execute();
            }
            catch (Exception ex)
            {
                string errkey = "C0006";
                string msg = ex.Message;
                // A message such as "E100: bad input" yields the ErrKey "E100"; a message without
                // a colon keeps the default key.
                if (msg.Contains(":")) errkey = msg.Split(':')[0];
                Logs.Error("Request Error", name + "|" + ex.ToString());
                TigerResult<string> result = new TigerResult<string>(false, ex.ToString()) { ErrKey = errkey };

                return JsonConvert.SerializeObject(result);
            }
        }

        public string Execute(Parameter  Params)
        {
            return Get(Params.request, Params.param);
        }

        /// <summary>
        /// Uses the same type lookup as Get but requires IRequestExtend. A missing task, a failed
        /// database setup and any exception all return null, with no error detail for the caller.
        /// </summary>
        public byte[] ExecuteExtend(Parameter  Params)
        {
            string name = Params.request.Trim();
            string json = Params.param.Trim();
            Logs.Debug(name, json);
            IRequestExtend task = null;
            string typefullname = ConnectionSetting.Service_SoFile + "." + name;
            object obj_task = Assembly.GetExecutingAssembly().CreateInstance(typefullname);

            if (obj_task != null)
            {
                obj_task = JsonConvert.DeserializeObject(json, obj_task.GetType());
                task = (IRequestExtend)obj_task;
            }
            if (task == null)
            {
                Logs.Debug("Request Error", "Request:" + name + " json:" + json);
                return null;
            }

            try
            {
                if (!task.SetDbHelper().Result)
                {
                    return null;
                }
                var result = task.Execute();
                
                return result;

            }
            catch (Exception ex)
            {
                Logs.Error("Request Error", ex.ToString());
                return null;
            }

        }

        public string Test (string msg)

        {
           
            return "{" + string.Format("Test .Server Inner ClientServices:{0}", msg) + "}";
        }

        /// <summary>
        /// Checks run in order (uuid, sign, time, signature), and msg holds the key of the first
        /// check that fails.
        /// </summary>
        bool Validata(base_request _requst, string name, out string msg)
        {
            string uuid = _requst.uuid;
            string sign = _requst.sign;
            string serial_no = _requst.serial_no;
            msg = "";
            if (string.IsNullOrEmpty(uuid))
            {
                msg = "R_SIGN.ISEMPTY";
                return false;
            }
            if (string.IsNullOrEmpty(sign))
            {
                msg = "R_SIGN.ISEMPTY";
                return false;
            }

            if (!ValidataDateTime(sign))
            {
                msg = "R_SIGN.TIMEOUT";
                return false;
            }
            if (!ValidataSign(serial_no, name, uuid, sign))
            {
                msg = "R_SIGN.SIGNNOTTRUE";
                return false;
            }
            return true;
        }

        private bool ValidataDateTime(string sign)
        {
            try
            {
                // The part after the first dot must begin with at least 14 digits in year, month,
                // day, hour, minute, second order; a shorter part or a missing dot throws and is
                // reported as false.
                string[] arr_sin = sign.Split('.');
                string _time = arr_sin[1];
                string timestr = string.Format("{0}-{1}-{2} {3}:{4}:{5}",
                                _time.Substring(0, 4),
                              _time.Substring(4, 2),
                             _time.Substring(6, 2),
                               _time.Substring(8, 2),
                            _time.Substring(10, 2),
                             _time.Substring(12, 2));
                TimeSpan ts = DateTime.Now - DateTime.Parse(timestr);
                // Accepts times up to 12 hours before or after the server's local clock.
                return Math.Abs(ts.TotalHours) < 12;
            }
            catch (Exception ex)
            {
                Logs.Error("ClientService ValidataDateTime", ex.Message);
                return false;
            }
        }

        private bool ValidataSign(string serial_no, string request, string uuid, string sign)
        {

            try
            {
                System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
                string rsa = sign.Split('.')[1];
                // The hash covers a fixed prefix, the serial number, request name, uuid, the
                // timestamp part of the sign and a fixed suffix.
                byte[] md5str = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes("<SIGN_PREFIX>" + serial_no + request + uuid + rsa + "<SIGN_SALT>"));
                StringBuilder buider = new StringBuilder();
                for (int i = 0; i < md5str.Length; i++)
                {
                    // The "x" format writes bytes below 16 as one hex digit, so the hex part can
                    // be shorter than 32 characters.
                    buider.Append(md5str[i].ToString("x"));
                }

                string resignstr = buider.ToString() + "." + rsa;

                // The whole sign must match, including its timestamp part.
                return resignstr == sign;
            }
            catch (Exception ex)
            {
                Logs.Error("ClientService ValidataSign", request + "|" + ex.Message);
                return false;
            }

        }


    }
}
