using System;
using System.ServiceModel;
using System.Security.Cryptography;
using Tiger.MiddleWare.Business.YunDogService;
using Tiger.MiddleWare.Models;
using System.Reflection;
using System.IO;
using ZaldeRix;

namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// 签到宝服务器端通讯对象
    /// </summary>
    public class TigerYunDogHelper
    {
        /// <summary>
        /// 访问“安全签到服务器端”的URL地址
        /// </summary>
        private string MainUrl;

        /// <summary>
        /// 访问“安全签到服务器端”的GUID，保证网络传输的安全性
        /// </summary>
        public TigerYunDogInfo _Guid;

        /// <summary>
        /// 访问“安全签到服务器端”的参数
        /// </summary>
        private string LoginGuid;
        /// <summary>
        /// 系统上一次的记录
        /// </summary>
        private string LastSerialNo;

        /// <summary>
        /// 访问“安全签到服务器端”的Binding
        /// </summary>
        private BasicHttpBinding _ClientBindIng;

        private object locker;

        public TigerYunDogHelper()
        {
            string p = "http://yundog.example:12034/TigerLockService";

            MainUrl = p;
            _Guid = new TigerYunDogInfo();
            LoginGuid = "";
            LastSerialNo = "";
            locker = new object();
        }

        /// <summary>
        /// 简易登陆
        /// </summary>
        /// <param name="macAddress"></param>
        /// <returns></returns>
        public W82RetMsg Login(string serialNo, string macAddress)
        {
           
            W82RetMsg ret = new W82RetMsg();
            try
            {
                LastSerialNo = serialNo;

                ChannelFactory<ITigerLockServiceChannel> factory = new ChannelFactory<ITigerLockServiceChannel>(GetBinding(), new EndpointAddress(MainUrl));
                using (ITigerLockServiceChannel service = factory.CreateChannel())
                {
                    //===serialNo, 登记保密锁的序列号; macAddress, 客户端机器地址
                    TigerLockResultInfoOfstring result = service.Login(serialNo, macAddress);
                    if (result.State == false)
                    {
                        ret.State = false;
                        ret.Msg = result.Message;
                        return ret;
                    }
                    LoginGuid = result.Result;
                    ret.State = true;
                    ret.Msg = result.Message;
                }
            }
            catch (Exception ex)
            {
                ret = new W82RetMsg();
                ret.Msg = ex.Message;

            }

            return ret;
        }

        /// <summary>
        /// 请求签到宝中的内容
        /// </summary>
        /// <param name="macAddress">客户端电脑物理地址, 建议使用此字段存储客户的Mac地址</param>
        /// <param name="serialNo">保密锁的序列号</param>
        /// <returns></returns>
        public W82RetMsg RequestYunDog(string serialNo, string macAddress)
        {
             
            W82RetMsg ret = new W82RetMsg();
            try
            {
                ChannelFactory<ITigerLockServiceChannel> factory = new ChannelFactory<ITigerLockServiceChannel>(GetBinding(), new EndpointAddress(MainUrl));
                using (ITigerLockServiceChannel service = factory.CreateChannel())
                {
                    //===serialNo, 登记保密锁的序列号; macAddress, 客户端机器地址
                    TigerLockResultInfo result = service.RequestYunDog(serialNo, macAddress);
                    if (result.State == false)
                    {
                        ret.State = false;
                        ret.Msg = result.Message;
                        return ret;
                    }
                    ret.State = true;
                    ret.Msg = result.Message;
                }
            }
            catch (Exception ex)
            {
                ret = new W82RetMsg();
                ret.Msg = ex.Message;

            }

            return ret;
        }

        /// <summary>
        /// 请求探测签到宝服务是否正常（可以用于检测服务器是否长连接，在上面服务不工作的时候可以使用
        /// 以免线程脱离，服务器不能归还数据库连接池）
        /// </summary>
        /// <param name="macAddress"></param>
        /// <param name="serialNo"></param>
        /// <returns></returns>
        public W82RetMsg RequestYunDogState(string serialNo, string macAddress)
        {
            W82RetMsg ret = new W82RetMsg();
            try
            {
                ChannelFactory<ITigerLockServiceChannel> factory = new ChannelFactory<ITigerLockServiceChannel>(GetBinding(), new EndpointAddress(MainUrl));
                using (ITigerLockServiceChannel service = factory.CreateChannel())
                {
                    //===serialNo, 登记保密锁的序列号; macAddress, 客户端机器地址
                    TigerLockResultInfoOfint result = service.RequestYunDogState(serialNo, macAddress);
                    if (result.State == false)
                    {
                        ret.State = false;
                        ret.Msg = result.Message;
                        return ret;
                    }
                    if (result.Result == 1)
                    {
                        ret.State = true;
                        ret.Msg = result.Message;
                        return ret;
                    }
                    else
                    {
                        ret.State = false;
                        ret.Msg = result.Message;
                        return ret; ;
                    }
                }
            }
            catch (Exception ex)
            {
                ret = new W82RetMsg();
                ret.Msg = ex.Message;

            }

            return ret;
        }
        /// <summary>
        /// 获取访问签到宝的Binding
        /// </summary>
        /// <returns></returns>
        private BasicHttpBinding GetBinding()
        {
            try
            {
                if (_ClientBindIng == null)
                {
                    _ClientBindIng = new BasicHttpBinding();
                    //以下 内存不足 可以按照以下配置  长连接
                    _ClientBindIng.MaxBufferPoolSize = long.MaxValue;
                    _ClientBindIng.MaxReceivedMessageSize = long.MaxValue;
                    _ClientBindIng.MaxBufferSize = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxArrayLength = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxDepth = int.MaxValue;
                    _ClientBindIng.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                    _ClientBindIng.OpenTimeout = TimeSpan.FromMinutes(20);
                    _ClientBindIng.ReceiveTimeout = TimeSpan.FromMinutes(20);
                    _ClientBindIng.SendTimeout = TimeSpan.FromMinutes(20);
                    _ClientBindIng.TransferMode = System.ServiceModel.TransferMode.Streamed;
                }
                return _ClientBindIng;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 检查有没有Connection，如果没有则重新登录
        /// </summary>
        /// <returns></returns>
        public W82RetMsg CheckLoginState(ref string msg)
        {
            W82RetMsg ret;
            //===检查登陆凭证是否存在===
            try
            {
                ChannelFactory<ITigerLockServiceChannel> factory = new ChannelFactory<ITigerLockServiceChannel>(GetBinding(), new EndpointAddress(MainUrl));
                using (ITigerLockServiceChannel service = factory.CreateChannel())
                {
                    TigerLockResultInfoOfbase64Binary result = service.TigerSoftdog(LoginGuid, 7, new byte[] { 99 });
                    if (result.State == false)
                    {
                        msg = result.Message;
                        ret = Login(LastSerialNo, OtherHelper.GetGuid().Replace("-", "").Replace(":\r", ""));
                        return ret;

                    }
                }

                ret = new W82RetMsg() { State = true, Msg = "YunDog请求成功" };

            }
            catch (Exception ex)
            {
                ret = new W82RetMsg() { State = false, Msg = "YunDog请求失败" + ex.ToString() };

            }

            return ret;
        }

        /// <summary>
        /// 实现Security Dog
        /// </summary>
        /// <param name="codeLength"></param>
        /// <param name="codes"></param>
        /// <returns></returns>
        public byte[] TigerSoftdog(int codeLength, byte[] codes)
        {
           
            try
            {
                if (string.IsNullOrEmpty(LoginGuid))
                {
                    return null;
                }
                ChannelFactory<ITigerLockServiceChannel> factory = new ChannelFactory<ITigerLockServiceChannel>(GetBinding(), new EndpointAddress(MainUrl));
                using (ITigerLockServiceChannel service = factory.CreateChannel())
                {
                    TigerLockResultInfoOfbase64Binary result = service.TigerSoftdog(LoginGuid, codeLength, codes);
                    if (result.State == false)
                    {
                        WriterErrorLog("TigerSoftdog:::" + result.Message);
                    }
                    return result.Result;
                }
            }
            catch (Exception ex)
            {
                WriterErrorLog("TigerSoftdog:::" + ex.Message);
                return null;
            }
        }

        public void WriterErrorLog(string msg)
        {

            try
            {

                new System.Threading.Thread(delegate ()
                {
                    object l = locker;
                    System.Threading.Monitor.Enter(l);

                    try
                    {

                        string path = Assembly.GetEntryAssembly().GetName().CodeBase;
                        path = Path.GetDirectoryName(path);
                        string logname = (path + "Log\\").Replace(@"file:///", "");
                        //记录错误日志文件
                        if (!(Directory.Exists(logname)))
                        {
                            Directory.CreateDirectory(logname);
                        }
                        logname += DateTime.Today.ToString("d") + ".txt";
                        if (!File.Exists(logname))
                        {
                            File.Create(logname).Close();
                        }
                        using (StreamWriter sw = File.AppendText(logname))
                        {
                            sw.WriteLine(DateTime.Now.ToString("G") + ":\r" + msg);
                            sw.Flush();
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(l);
                    }


                }).Start();


            }
            catch (Exception exx)
            {

            }
        }

    }
}
