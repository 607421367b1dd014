using System;
using System.Collections.Generic;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务对象的创建：/App/ 宿主持有唯一实例，这里备好各部分共用的字段和手机APP数据服务（ObmeNia.Service.ClientService）。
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
            appService = new ObmeNia.Service.ClientService();
        }
    }
}
