using System;
using System.Collections.Generic;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务对象的创建：/App/ 宿主持有唯一实例，这里备好各部分共用的字段和手机APP数据服务（ObmeNia.Service.ClientService，
    /// 中间件模式，连接本服务的产品库）。
    /// </summary>
    public partial class ObmeNiaService
    {
        static ObmeNiaService()
        {
            obj_lock = new object();
        }

        public ObmeNiaService()
        {
            notPermitRequest = new List<string>();
            _omcRegisterInfos = new Dictionary<string, DateTime>();
            // 手机APP数据服务在中间件模式下使用本服务的产品库
            ObmeNia.Service.Utility.ConnectionSetting.IsMiddleWare = true;
            ObmeNia.Service.Utility.ConnectionSetting.OnlineConnctionString = GlobalHelper._Global.ConnectionString;
            appService = new ObmeNia.Service.ClientService();
        }
    }
}
