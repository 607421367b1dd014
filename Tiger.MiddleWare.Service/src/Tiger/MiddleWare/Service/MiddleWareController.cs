/*
 * Hosts the middleware's WCF services on one local HTTP port and starts its background business
 * work once the global database helper reports it is ready. Open either deploys at once or starts
 * a thread that retries the database every 30 seconds and then deploys. Deployment installs
 * certificates, validates and updates the database, opens three hosts (a root endpoint with
 * BasicHttpBinding, a JSON REST endpoint under /App/, and a REST endpoint under /Upgraded/),
 * raises StateChanged, and launches the business threads and consoles. Close reverses this, and a
 * polling loop can trigger a timed Close and Open from a stored reset time.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Tiger.MiddleWare.Service.BLL;
using System.Threading;
using Tiger.MiddleWare.Service.Properties;
using System.Diagnostics;
using Tiger.MiddleWare.Models;
using System.IO;
using Tiger.MiddleWare.Service.BLL.WebServer;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.Utility.DbAccess;
using Tiger.Utility.Product;
using Tiger.MiddleWare.Service.OtherUtility;
using Tiger.NewHandler.Tools;
using System.Data;
using System.ServiceModel.Description;
using System.Security.Cryptography.X509Certificates;


namespace Tiger.MiddleWare.Service
{
    public partial class MiddleWareController
    {
        /// <summary>
        /// Created when the type is initialized; every caller reaches the same controller through
        /// Instance, so host fields, lm and isRunReset are shared process-wide.
        /// </summary>
        private static MiddleWareController _instance = new MiddleWareController();
        /// <summary>
        /// WCF服务主机
        /// </summary>
        private ServiceHost svrHost;
        /// <summary>
        /// Hosts one ObmeNiaService instance under /App/ on the same port as svrHost.
        /// </summary>
        private ServiceHost AppsvrHost;
        /// <summary>
        /// Hosts one UpgradeService instance under /Upgraded/ on the same port as svrHost.
        /// </summary>
        private ServiceHost UpgradedHost;

        /// <summary>
        /// 全局线程监控
        /// </summary>
        private Thread dbThread;

        public static string AppName = "Tiger.MiddleWare.Service";
        //OMC注册是否有改变
        public static bool OMCRegisterChange = false;

        /// <summary>
        /// 针对客户端注册信息
        /// </summary>
        private bool OMCRun = false;
        /// <summary>
        /// Cleared and refilled in place by OmcChange, so OMCRegisterInfos always hands out this
        /// same list object.
        /// </summary>
        private static List<OMCRegisterInfo> _omc_register_infos = new List<OMCRegisterInfo>();

        /// <summary>
        /// Set to true when the reset-polling loop starts and back to false after it fails, so a
        /// second CheckResetHost call returns at once while a loop is running.
        /// </summary>
        private bool isRunReset;

        /// <summary>
        /// Returns the live static list, not a copy; its contents change whenever OmcChange runs.
        /// </summary>
        public static List<OMCRegisterInfo> OMCRegisterInfos
        {
            get
            {
                return _omc_register_infos;
            }
        }

        public static MiddleWareController Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Private so that only the static _instance is ever created.
        /// </summary>
        private MiddleWareController()
        {
            // The arguments are the worker-thread and I/O-completion-thread limits of the
            // process-wide thread pool.
            ThreadPool.SetMaxThreads(50000, 80000);
            // With 300 as the minimum, the pool creates up to 300 threads on demand before it
            // starts throttling new thread creation.
            ThreadPool.SetMinThreads(300, 300);

            if (lm != null)
                lm(this, new EventArgs());
        }

        /// <summary>
        /// 服务创建状态
        /// </summary>
        public CommunicationState State
        {
            get
            {
                // Before the first deployment svrHost is null, so Closed is reported; only the
                // root host's state is reported here, not the /App/ or /Upgraded/ hosts.
                if (svrHost == null)
                    return CommunicationState.Closed;

                return svrHost.State;
            }
        }

        /// <summary>
        /// 开启WCF服务
        /// </summary>
        public bool Open()
        {
            // Returns false if the root host is already opened or opening, or if deployment fails;
            // returns true when the hosts opened or when deployment was handed to the waiting
            // thread.
            bool ret = false;

            try
            {
                if (svrHost != null)
                {
                    if (svrHost.State == CommunicationState.Opened || svrHost.State == CommunicationState.Opening)
                        return false;
                }

                // Rebuilds the global helper, which refreshes _GlobalState and _GlobalMsg used
                // just below.
                GlobalHelper.ReCreateGlobalHelper();

                if (GlobalHelper._GlobalState == false)
                {
                    // The database is not ready, so deployment moves to a thread that polls until
                    // it is.
                    dbThread = new Thread(WaitForDBOpen);
                    dbThread.Start();
                    // Returns true although no host is open yet; State keeps reporting Closed
                    // until the thread has deployed.
                    return true;
                }

                // delopyWCF logs its own exceptions and reports them only as false.
                if (delopyWCF() == false)
                {
                    return false;
                }
                ret =  true;
                return true;
            }
            catch (Exception ex)
            {
                // Logging here goes through _Global, which ReCreateGlobalHelper has just rebuilt.
                GlobalHelper._Global.WriterErrorLogToDataBase("全局配置", "创建WCF服务时异常：" + ex.ToString());

                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 自动安装收银终端证书
        /// </summary>
        private static void InstallCert()
        {
            X509Store store = null;
            try
            {
                // Each certificate is read from the application base directory; if one file is
                // missing or unreadable, the catch logs it and the certificates after it are not
                // installed.
                X509Certificate2 cert = new X509Certificate2(AppDomain.CurrentDomain.BaseDirectory + "tiger_client.cer");

                // Writing to the local machine's trusted root store needs administrative rights;
                // without them Open or Add throws and the error is only logged.
                store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadWrite);
                // Each certificate is added only when the store does not already hold it, so
                // repeated deployments do not add duplicates.
                if (store.Certificates.Contains(cert) == false)
                {
                    store.Add(cert);
                }
                cert = new X509Certificate2(AppDomain.CurrentDomain.BaseDirectory + "tiger_FD.cer");

                if (store.Certificates.Contains(cert) == false)
                {
                    store.Add(cert);
                }
                cert = new X509Certificate2(AppDomain.CurrentDomain.BaseDirectory + "tiger_elnodex_client.cer");

                if (store.Certificates.Contains(cert) == false)
                {
                    store.Add(cert);
                }

                store.Close();
            }
            catch (System.Exception ex)
            {
                // Certificate failures are logged but do not stop delopyWCF, which continues with
                // the database checks.
                GlobalHelper._Global.WriterErrorLogToDataBase("全局配置", "创建WCF服务时异常：" + ex.ToString());
            }
        }

        #region 线程
        /// <summary>
        /// 等待数据库连接
        /// </summary>
        private void WaitForDBOpen()
        {
            // Runs on dbThread, which Close aborts if it is still alive.
            try
            {
                while (true)
                {
                    if (GlobalHelper._GlobalState)
                    {
                        break;
                    }

                    // The null-conditional call covers the case where the helper could not be
                    // created, in which case nothing is logged for this round.
                    GlobalHelper._Global?.WriterErrorLogToDataBase("全局配置", "系统" + GlobalHelper._GlobalMsg.ToString() + ",等待30秒系统将再次尝试连接数据库！");

                    Thread.Sleep(30000);

                    // Recreating the helper after the 30,000 ms (30 s) sleep is what refreshes
                    // _GlobalState for the next loop check.
                    GlobalHelper.ReCreateGlobalHelper();
                }


                // The result is not used; any deployment failure has already been logged inside
                // delopyWCF.
                delopyWCF();
            }
            catch (System.Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("全局配置", "服务创建异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// 部署WCF
        /// </summary>
        /// <returns></returns>
        private bool delopyWCF()
        {
            // Steps run in a fixed order: certificates, system options, database validation and
            // update, host construction, opening of the three hosts, a wait for dependent
            // services, the StateChanged event, and finally the business startup; any exception
            // returns false.
            try
            {
                InstallCert();

                //全局操作
                IMiddleWare wbs = null;

                // Used here only through IMiddleWare to validate and update the database before
                // any host is built.
                wbs = new Tiger.MiddleWare.Service.SmsService.SmsSendService();
                // Port and version are written to the system options before validation, so they
                // are stored even when a later check returns false.
                GlobalHelper._Global.SetSysOptionValue("TigerMiddleWarePort", GlobalHelper._Global._MiddleWareArgs.Port.ToString());
                GlobalHelper._Global.SetSysOptionValue("TigerMiddleWareVersion", GlobalHelper._Global.GetVersionInfo().ToString());
                if (wbs.ValidateDataBase() == false)
                    return false;

                if (wbs.UpdateDataBase() == false)
                    return false;

                // The base address is bound to localhost with the configured port; the /App/ and
                // /Upgraded/ hosts share that port under their own paths.
                Uri baseAddress = new Uri(string.Format("http://localhost:{0}/", GlobalHelper._Global._MiddleWareArgs.Port));

                // This host is built from a type, so WCF creates TigerWebService instances itself;
                // the other two are built from an instance, which WCF accepts only for services
                // configured as single-instance.
                svrHost = new ServiceHost(typeof(TigerWebService), baseAddress);
                BasicHttpBinding wsHttpBind = new BasicHttpBinding();
                // Every size and reader quota is raised to its maximum so large requests and
                // replies are not rejected by the binding's much smaller defaults.
                wsHttpBind.MaxBufferPoolSize = long.MaxValue;
                wsHttpBind.MaxReceivedMessageSize = int.MaxValue;
                wsHttpBind.MaxBufferSize = int.MaxValue;
                wsHttpBind.ReaderQuotas.MaxArrayLength = int.MaxValue;
                wsHttpBind.ReaderQuotas.MaxBytesPerRead = int.MaxValue; ;
                wsHttpBind.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                wsHttpBind.ReaderQuotas.MaxDepth = int.MaxValue;
                wsHttpBind.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                // Opening, receiving and sending each get three minutes before the channel times
                // out.
                wsHttpBind.OpenTimeout = TimeSpan.FromMinutes(3);
                wsHttpBind.ReceiveTimeout = TimeSpan.FromMinutes(3);
                wsHttpBind.SendTimeout = TimeSpan.FromMinutes(3);
                // Streamed transfer passes message bodies through without buffering them whole.
                wsHttpBind.TransferMode = System.ServiceModel.TransferMode.Streamed;
                // The endpoint address equals the base address, so IMiddleWare is served at the
                // root of the port.
                ServiceEndpoint wsPoint = svrHost.AddServiceEndpoint(typeof(IMiddleWare), wsHttpBind, baseAddress);

                AppsvrHost = new ServiceHost(new ObmeNiaService(), new Uri(string.Format("http://localhost:{0}/App/", GlobalHelper._Global._MiddleWareArgs.Port)));

                // Same limits, timeouts and streaming as the root binding, but as a WebHttpBinding
                // for REST-style calls.
                WebHttpBinding apphttpBind = new WebHttpBinding();
                apphttpBind.MaxBufferPoolSize = long.MaxValue;
                apphttpBind.MaxReceivedMessageSize = int.MaxValue;
                apphttpBind.MaxBufferSize = int.MaxValue;
                apphttpBind.ReaderQuotas.MaxArrayLength = int.MaxValue;
                apphttpBind.ReaderQuotas.MaxBytesPerRead = int.MaxValue; ;
                apphttpBind.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                apphttpBind.ReaderQuotas.MaxDepth = int.MaxValue;
                apphttpBind.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                apphttpBind.OpenTimeout = TimeSpan.FromMinutes(3);
                apphttpBind.ReceiveTimeout = TimeSpan.FromMinutes(3);
                apphttpBind.SendTimeout = TimeSpan.FromMinutes(3);
                apphttpBind.TransferMode = System.ServiceModel.TransferMode.Streamed;
                ServiceEndpoint wsAppPoint = AppsvrHost.AddServiceEndpoint(typeof(IObmeNia), apphttpBind, new Uri(string.Format("http://localhost:{0}/App/", GlobalHelper._Global._MiddleWareArgs.Port)));
                // WebHttpBehavior makes this a REST-style endpoint under /App/ on the same port as
                // the client endpoint; Mono takes the reply format from it, not from the operations.
                wsAppPoint.Behaviors.Add(new WebHttpBehavior { DefaultOutgoingResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json });

                // Built in the same way as the /App/ host, but for IUpgraded under /Upgraded/.
                UpgradedHost = new ServiceHost(new UpgradeService(), new Uri(string.Format("http://localhost:{0}/Upgraded/", GlobalHelper._Global._MiddleWareArgs.Port)));

                // Settings match the /App/ binding one for one.
                WebHttpBinding apphttpsvrBind = new WebHttpBinding();
                apphttpsvrBind.MaxBufferPoolSize = long.MaxValue;
                apphttpsvrBind.MaxReceivedMessageSize = int.MaxValue;
                apphttpsvrBind.MaxBufferSize = int.MaxValue;
                apphttpsvrBind.ReaderQuotas.MaxArrayLength = int.MaxValue;
                apphttpsvrBind.ReaderQuotas.MaxBytesPerRead = int.MaxValue; ;
                apphttpsvrBind.ReaderQuotas.MaxStringContentLength = int.MaxValue;
                apphttpsvrBind.ReaderQuotas.MaxDepth = int.MaxValue;
                apphttpsvrBind.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
                apphttpsvrBind.OpenTimeout = TimeSpan.FromMinutes(3);
                apphttpsvrBind.ReceiveTimeout = TimeSpan.FromMinutes(3);
                apphttpsvrBind.SendTimeout = TimeSpan.FromMinutes(3);
                apphttpsvrBind.TransferMode = System.ServiceModel.TransferMode.Streamed;
                ServiceEndpoint wsAppsvrPoint = UpgradedHost.AddServiceEndpoint(typeof(IUpgraded), apphttpsvrBind, new Uri(string.Format("http://localhost:{0}/Upgraded/", GlobalHelper._Global._MiddleWareArgs.Port)));
                // Unlike /App/, no default response format is given, so WebHttpBehavior falls back
                // to XML unless an operation sets its own.
                wsAppsvrPoint.Behaviors.Add(new WebHttpBehavior()); 

                try
                {
                    // Hosts open in order: root, /App/, /Upgraded/; if a later Open throws, the
                    // hosts opened before it remain in the opened state.
                    svrHost.Open();


                    AppsvrHost.Open();

                    UpgradedHost.Open();

                    GlobalHelper._Global.WriterErrorLogToDataBase("全局配置", "UpgradedHost为null");

                    // 180 seconds converts to 180,000 milliseconds, the longest wait for dependent
                    // services.
                    GlobalHelper._Global.WaitingServiceDependsRun((long)TimeSpan.FromSeconds(180).TotalMilliseconds);
                }
                catch (Exception fax)
                {
                    // The exception is logged here and rethrown so the outer catch logs it again
                    // and returns false.
                    GlobalHelper._Global.WriterErrorLogToDataBase("全局配置", "ServiceHost.fax.异常：" + fax.ToString());
                    throw fax;
                }



                // The sender is the string "WCFService", not the controller; subscribers tell
                // start from stop by this string, as Close passes "WCFServiceStop".
                if (lm != null)
                    lm("WCFService", new EventArgs());

                // Runs on the calling thread, which is the Open caller or dbThread; it catches and
                // logs its own exceptions, so delopyWCF still returns true.
                RunMiddleWareOperation();
            }
            catch (System.Exception xaf)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("全局配置", "全局配置异常：" + xaf.ToString());
                return false;
            }

            return true;
        }
        /// <summary>
        /// Custom accessors update lm with a compare-and-swap loop, so concurrent subscriptions do
        /// not lose each other without a lock.
        /// </summary>
        public event EventHandler StateChanged
        {
            add
            {
                var initialHandler = this.lm;
                EventHandler newHandler, comparand;
                do
                {
                    comparand = initialHandler;
                    newHandler = (EventHandler)Delegate.Combine(comparand, value);
                    // CompareExchange returns the value it found; when that equals comparand, the
                    // swap happened and the loop ends, otherwise it retries with the newer
                    // delegate.
                    initialHandler = Interlocked.CompareExchange<EventHandler>(ref this.lm, newHandler, comparand);
                }
                while (initialHandler != comparand);
            }
            // Removal uses the same retry loop with Delegate.Remove.
            remove
            {
                var initialHandler = this.lm;
                EventHandler newHandler, comparand;
                do
                {
                    comparand = initialHandler;
                    newHandler = (EventHandler)Delegate.Remove(comparand, value);
                    initialHandler = Interlocked.CompareExchange<EventHandler>(ref this.lm, newHandler, comparand);
                }
                while (initialHandler != comparand);
            }
        }
        /// <summary>
        /// Backing delegate for StateChanged, also invoked directly by the constructor, delopyWCF
        /// and Close.
        /// </summary>
        private EventHandler lm;
 #endregion

        #region Omc 业务

        /// <summary>
        /// 检测Omc终端变动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OmcChange(object sender, EventArgs e)
        {
            // Passed as the change callback to CheckSelfPosRegister.Init; it rebuilds the OMC list
            // from CheckSelfPosRegister.RegisterInfos. Example: with RegisterInfos {Omc: 5,
            // Omcplay: 0}, only one entry is added, with SelfPosType Omc, LicenseCount 5 and
            // MappingType 1.
            OMCRegisterInfo info = null;
            try
            {
                // Set before the rebuild; nothing in this method sets it back to false.
                OMCRegisterChange = true;
                // The list is emptied first, so an exception partway through leaves only the
                // entries added before it.
                _omc_register_infos.Clear();
                //检测客户端
                List<SelfPosType> types = new List<SelfPosType>();
                types.Add(SelfPosType.Omc);
                types.Add(SelfPosType.Onlybutton);
                types.Add(SelfPosType.Omcplay);
                types.Add(SelfPosType.OnlybuttonPlay);

                // The order of types fixes the order of list entries and matches MappingType 1 to
                // 4.
                foreach (SelfPosType type in types)
                {
                    // Types missing from RegisterInfos or with a count of zero or less get no
                    // entry.
                    if (BLL.CheckSelfPosRegister.RegisterInfos.ContainsKey(type) == false)
                        continue;

                    if (BLL.CheckSelfPosRegister.RegisterInfos[type] <= 0)
                        continue;

                    OMCRegisterInfo temp = new OMCRegisterInfo();
                    temp.SelfPosType = type;
                    temp.LicenseCount = BLL.CheckSelfPosRegister.RegisterInfos[type];
                    info = temp;

                    if (type == SelfPosType.Omc)
                    {
                        info.MappingType = 1;
                    }
                    else if (type == SelfPosType.Onlybutton)
                    {
                        info.MappingType = 2;
                    }
                    else if (type == SelfPosType.Omcplay)
                    {
                        info.MappingType = 3;
                    }
                    else if (type == SelfPosType.OnlybuttonPlay)
                    {
                        info.MappingType = 4;
                    }


                    _omc_register_infos.Add(info);
                }


                //向OMCServer服务端登记OMC信息
                if (OMCRun == false)
                    OMCWebServer.OmcChange = true;


            }
            catch (System.Exception ex)
            {
                // On failure OMCRun is set back to false, so the next successful change again sets
                // OMCWebServer.OmcChange.
                OMCRun = false;
                GlobalHelper._Global.WriterErrorLogToDataBase("OMC监听", "OMC监听监测终端终端变动时异常:" + ex.ToString());
            }
        }
        #endregion

        #region 业务线程

        /// <summary>
        /// 运行业务
        /// </summary>
        private void RunMiddleWareOperation()
        {
            // Work runs partly inline (the consoles) and partly on new threads; new Thread creates
            // foreground threads, which keep the process running until they end. An exception in
            // an inline step stops the steps after it.
            try
            {
                OtherUtility.GlobalConsoleHandler.StartTigerPayServiceConsole();
                if (GlobalHelper._Global._MiddleWareArgs.SyncTigerDomain == true)
                {
                    new Thread(new ThreadStart(delegate()
                    {
                        GlobalHelper._AutoBusiness.SyncTigerDomain();
                    })).Start();
                }

                new Thread(new ThreadStart(delegate()
                {
                    CheckDLLMd5();
                })).Start();

                new Thread(new ThreadStart(delegate()
                {
                    GlobalHelper._AutoBusiness.LoginYunDog();
                })).Start();

                new Thread(new ThreadStart(delegate()
                {
                    GlobalHelper._AutoBusiness.OpenAlipayFQSeller();
                })).Start();

                //扫码购
                string scanCodeArgs = "";
                // Example: Option1 "a" and Option2 "b" give
                // "ScanCodeBuyOption1=a,ScanCodeBuyOption2=b"; Option1 alone gives
                // "ScanCodeBuyOption1=a," with a trailing comma; Option2 alone gives
                // "ScanCodeBuyOption2=b".
                string scanCodeOption = GlobalHelper._Global.GetSysOptionValue("ScanCodeBuyOption1", "");
                if (string.IsNullOrEmpty(scanCodeOption) == false)
                    scanCodeArgs = "ScanCodeBuyOption1=" + scanCodeOption + ",";

                scanCodeOption = GlobalHelper._Global.GetSysOptionValue("ScanCodeBuyOption2", "");
                if (string.IsNullOrEmpty(scanCodeOption) == false)
                    scanCodeArgs = scanCodeArgs + ("ScanCodeBuyOption2=" + scanCodeOption);

                // The scan-code console starts only when at least one of the two options is set.
                if (string.IsNullOrEmpty(scanCodeArgs) == false)
                    OtherUtility.GlobalConsoleHandler.StartScanCodeBuyConsole("ScanCodeBuy", ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType), scanCodeArgs);

                //移动端
                string mobileArgs = "";
                // Unlike the scan-code options, the raw values are joined without key names and
                // each is followed by a comma, so "x" and "y" give "x,y,".
                string mobileOption = GlobalHelper._Global.GetSysOptionValue("MobileOption1", "");
                if (string.IsNullOrEmpty(mobileOption) == false)
                    mobileArgs = mobileArgs + mobileOption + ",";

                mobileOption = GlobalHelper._Global.GetSysOptionValue("MobileOption2", "");
                if (string.IsNullOrEmpty(mobileOption) == false)
                    mobileArgs = mobileArgs + mobileOption + ",";

                // Here the argument string comes before the console name, while the scan-code
                // console takes the name first.
                if (string.IsNullOrEmpty(mobileArgs) == false)
                    OtherUtility.GlobalConsoleHandler.StartMobileConsole(mobileArgs, "Mobile", ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType));

                new Thread(new ThreadStart(delegate()
                {
                    GlobalHelper._AutoBusiness.DownLoadUpgrade();
                })).Start();

                if (GlobalHelper._Global._MiddleWareArgs.SyncDateTime)
                {
                    new Thread(new ThreadStart(delegate()
                    {
                        // Waits one minute before syncing; SnycDateTime then retries every five
                        // minutes until it succeeds.
                        Thread.Sleep(1000 * 60);
                        SnycDateTime();
                    })).Start();
                }

                new Thread(new ThreadStart(delegate()
                {
                    // CheckResetHost loops for the process's lifetime on this thread.
                    CheckResetHost();
                })).Start();

                OtherUtility.GlobalConsoleHandler.StartGlobalConsole(ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType));

                new Thread(new ThreadStart(delegate()
                {
                    OtherUtility.TigerMeiTuanHelper.Start();
                })).Start();

                // The upgrade monitor starts only when UpgradeMonitorOption is non-empty.
                if (string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("UpgradeMonitorOption", "")) == false)
                    OtherUtility.GlobalConsoleHandler.UpgradeMonitoer();

                new Thread(new ThreadStart(delegate()
                {
                    // The steps in this thread depend on their order: online info, then self-POS
                    // registration with OmcChange as callback, then the communication proxy, then
                    // the OMC web server on the same port from the OMC folder.
                    CheckRegister.GetOnLineInfo();

                    CheckSelfPosRegister.Init(OmcChange);

                    CommunicationProxy.Start();

                    string omcPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OMC");
                    OMCWebServer.Initialize(GlobalHelper._Global._MiddleWareArgs.Port, omcPath, "OmcService").Start();

                    ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                    // For Omc and Aio products the thread ends here, so _168Init runs only for
                    // other product types.
                    if (productType == ProductType.Omc
                        || productType == ProductType.Aio)
                    {
                        return;
                    }

                    _168shlPayHelper._168Init();
                })).Start();

                new Thread(new ThreadStart(delegate()
                {
                    try
                    {
                        // Migrates legacy options once: after merging, the old keys are deleted,
                        // so the next start finds them empty. Example: A "a", B empty, C "c"
                        // stores ",a,c" under MergedOptionABC, ordered B, A, C.
                        string optionA = GlobalHelper._Global.GetSysOptionValue("LegacyOptionA", "");
                        string optionB = GlobalHelper._Global.GetSysOptionValue("LegacyOptionB", "");
                        string optionC = GlobalHelper._Global.GetSysOptionValue("LegacyOptionC", "");

                        if (string.IsNullOrEmpty(optionA) == false
                            || string.IsNullOrEmpty(optionB) == false
                            || string.IsNullOrEmpty(optionC) == false)
                        {
                            GlobalHelper._Global.SetSysOptionValue("MergedOptionABC", optionB + "," + optionA + "," + optionC);
                            GlobalHelper._Global.DelSysOptionValue("LegacyOptionA");
                            GlobalHelper._Global.DelSysOptionValue("LegacyOptionB");
                            GlobalHelper._Global.DelSysOptionValue("LegacyOptionC");
                        }

                        string mode = GlobalHelper._Global.GetSysOptionValue("LegacyOptionMode", "0");
                        string optionD = GlobalHelper._Global.GetSysOptionValue("LegacyOptionD", "");
                        string optionE = GlobalHelper._Global.GetSysOptionValue("LegacyOptionE", "");

                        // D and E are merged only when the mode is "1" and D is set; E "e" and D
                        // "d" give "e,d". LegacyOptionMode itself is kept.
                        if (mode == "1" && string.IsNullOrEmpty(optionD) == false)
                        {
                            GlobalHelper._Global.SetSysOptionValue("MergedOptionDE", optionE + "," + optionD);
                            GlobalHelper._Global.DelSysOptionValue("LegacyOptionD");
                            GlobalHelper._Global.DelSysOptionValue("LegacyOptionE");
                        }

                        string optionF = GlobalHelper._Global.GetSysOptionValue("LegacyOptionF", "");

                        if (string.IsNullOrEmpty(optionF) == false)
                        {
                            // F is copied unchanged to its new key and then deleted.
                            GlobalHelper._Global.SetSysOptionValue("MovedOptionF", optionF);
                            GlobalHelper._Global.DelSysOptionValue("LegacyOptionF");
                        }
                    }
                    catch (Exception)
                    {
                    }
                })).Start();

            }
            catch (System.Exception ex)
            {
                // Logs only failures of the inline steps; exceptions inside the started threads
                // are not caught here.
                GlobalHelper._Global.WriterErrorLogToDataBase("全局配置", "运行业务异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// 同步时间
        /// </summary>
        private void SnycDateTime()
        {
            while (true)
            {
                try
                {
                    // Returns after the first successful update; any exception from the fetch or
                    // the update goes to the retry below.
                    SyncTime.UpdateTime(Tiger.NewHandler.Tools.TigerDataHelper.GetTigerServiceDateTime(1));
                    return;
                }
                catch (Exception)
                {
                    // A failed time fetch is retried every 5 minutes until it succeeds.
                    Thread.Sleep(300000);
                }
            }
        }
 #endregion



        /// <summary>
        /// 关闭WCF服务器
        /// </summary>
        public void Close()
        {
            //等待创建数据库的线程终止
            if (this.dbThread != null)
            {
                // The thread is aborted while it is alive, also while it sleeps in its 30-second
                // wait, so it neither retries nor deploys the hosts after shutdown.
                if (this.dbThread.IsAlive)
                {
                    this.dbThread.Abort();
                }
            }

            // Only processes whose executable path contains this application's base directory are
            // killed, so copies running from other directories survive.
            string[] processNames = new string[] { "Tiger.MiddleWare.Process", "omc", "Tiger_DJSY", "Tiger.MiddleWare.Service.MiddleWareConsole" };

            foreach (string processName in processNames)
            {
                Process[] procedures = Process.GetProcessesByName(processName);

                foreach (Process process in procedures)
                {
                    try
                    {
                        // Reading MainModule can throw, for example for a process that has exited;
                        // each failure is swallowed and the loop moves to the next process.
                        if (process.MainModule.FileName.Contains(AppDomain.CurrentDomain.BaseDirectory))
                            process.Kill();
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            try
            {
                // Every sysproductomc row of type 3 is set back to type 1 with one update per
                // PosNo; database errors are ignored so shutdown continues.
                foreach (DataRow row in GlobalHelper._Global.GetDBHelper().ExecuteDataSet("select * from sysproductomc where type=3", null).Tables[0].Rows)
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("update sysproductomc set type=1 where PosNo=" + row["PosNo"], null);
                }
            }
            catch (System.Exception)
            { }

            // Only hosts in the Opened state are closed; StateChanged with "WCFServiceStop" is
            // raised only when the root host was closed.
            if (svrHost != null && svrHost.State == CommunicationState.Opened)
            {
                svrHost.Close();

                if (lm != null)
                {
                    lm("WCFServiceStop", new EventArgs());
                }
            }

            if (AppsvrHost != null && AppsvrHost.State == CommunicationState.Opened)
            {
                AppsvrHost.Close();
            }

            if (UpgradedHost != null && UpgradedHost.State == CommunicationState.Opened)
            {
                UpgradedHost.Close();
            }

            // The proxy started in RunMiddleWareOperation's OMC thread is stopped after the hosts
            // close.
            CommunicationProxy.Stop();

            GC.Collect();
        }

        /// <summary>
        /// 监测主机是由重启
        /// </summary>
        private void CheckResetHost()
        {
            // Polls TigerMiddleWareResetLog once an hour; when it holds a future time, it sleeps
            // until then, restarts the hosts, and clears the option. Example: stored 02:00 at
            // 01:30 gives a 30-minute sleep before Close and Open.
            try
            {
                if (isRunReset == false)
                {
                    isRunReset = true;

                    while (true)
                    {
                        string value = GlobalHelper._Global.GetMiddleSysOptionValue("TigerMiddleWareResetLog", "");

                        if (string.IsNullOrEmpty(value) == false)
                        {
                            TimeSpan tServiceReset = DateTime.Parse(value) - DateTime.Now;

                            // A time already passed is not acted on and stays stored.
                            if (tServiceReset.TotalMinutes > 0)
                            {
                                Thread.Sleep((int)tServiceReset.TotalMilliseconds);

                                //恢复HOST启动服务
                                this.Close();

                                // Open runs RunMiddleWareOperation again, which starts another
                                // CheckResetHost thread; that thread returns at once because
                                // isRunReset is still true.
                                this.Open();

                                // Clearing the value keeps the same reset from running again on
                                // the next hourly check.
                                GlobalHelper._Global.SetMiddleSysOptionValue("TigerMiddleWareResetLog", "TigerMiddleWareResetLog", "", "");
                            }
                        }

                        // 60 × 1000 × 60 ms is 3,600,000 ms, one hour between checks.
                        Thread.Sleep(60 * 1000 * 60);
                    }
                }

            }
            catch (System.Exception)
            {
                // After a failure, such as a stored value DateTime.Parse cannot read, it waits an
                // hour, clears the flag and calls itself to start the loop again.
                Thread.Sleep(60 * 1000 * 60);
                isRunReset = false;
                CheckResetHost();
            }

        }

    }
}
