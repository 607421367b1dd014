namespace Tiger.MiddleWare.Models
{
    public enum SmsTerrace
    {
        /// <summary>
        /// Explicit values from 1 mean the default zero matches no provider.
        /// </summary>
        klt = 1,
        qf = 2,
        qf2 = 3,
        jxt = 4,
        // The names the callers use: the service's gateway choice (KLT, QF2) and the UI's settings form,
        // which parses LT (蓝天, account and service url) or DA (大汉, with voice, as QF2 sends)
        // or DF (无: no provider).
        KLT = klt,
        QF2 = qf2,
        LT = klt,
        DA = qf2,
        DF = 0,
        // The service's SendSmsHelper names the gateways in Chinese: 通联 is the KLT gateway it sends
        // through, 聚信通 the JXT one; 广通 and 捷通 are the QF pair.
        短信通联 = klt,
        聚信通 = jxt,
        短信广通 = qf,
        短信捷通 = qf2,
    }
}
