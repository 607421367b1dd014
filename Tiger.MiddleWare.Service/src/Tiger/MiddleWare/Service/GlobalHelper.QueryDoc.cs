using System.Collections.Generic;

namespace Tiger.MiddleWare.Service
{
    public static partial class GlobalHelper
    {
        /// <summary>
        /// 查询文档: query texts by key. DM4001 is the whole item list (ItemInOutHelper.GetItemInfo
        /// maps the columns by name); the text is nowhere in the files, this is the plainest one
        /// the caller implies.
        /// </summary>
        public static readonly Dictionary<string, string> _QueryDoc = new Dictionary<string, string>
        {
            { "DM4001", "SELECT * FROM base_item_master" },
        };
    }
}
