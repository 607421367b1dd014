using System;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 标记 ObmeNiaService 上的全局接口方法：序号与是否启用。
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class GlobalAttribute : Attribute
    {
        /// <summary>
        /// 接口序号
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Enabled { get; private set; }

        public GlobalAttribute(int index, bool enabled)
        {
            Index = index;
            Enabled = enabled;
        }
    }
}
