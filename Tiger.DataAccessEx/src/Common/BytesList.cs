using System;
using System.Collections.Generic;

namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// 对象集：DataAccess 以它标明读取结果是 T 的列表（数据块中为 Json 数组）
    /// </summary>
    [Serializable]
    public class BytesList<T> : List<T>
    {
    }
}
