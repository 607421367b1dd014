using System.Collections.Generic;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 要货单明细行: the fields of a row as the handheld app sends them, by name.
    /// </summary>
    public class DemandSheetItem : Dictionary<string, object>
    {
    }
}
