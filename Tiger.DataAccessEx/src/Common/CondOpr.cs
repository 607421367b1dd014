using System;

namespace Tiger.DataAccessEx.Common
{
    /// <summary>
    /// where条件操作符
    /// </summary>
    [Serializable]
    public class CondOpr
    {
        /// <summary>
        /// 等于
        /// </summary>
        public static readonly CondOpr Equals = new CondOpr("=");
        /// <summary>
        /// 小于
        /// </summary>
        public static readonly CondOpr LessThan = new CondOpr("<");
        /// <summary>
        /// 小于等于
        /// </summary>
        public static readonly CondOpr LessAndEquals = new CondOpr("<=");
        /// <summary>
        /// 大于
        /// </summary>
        public static readonly CondOpr GreaterThan = new CondOpr(">");
        /// <summary>
        /// 大于等于
        /// </summary>
        public static readonly CondOpr MoreAndEquals = new CondOpr(">=");
        /// <summary>
        /// 模糊匹配指定字符串
        /// </summary>
        public static readonly CondOpr Like = new CondOpr("like");
        /// <summary>
        /// 模糊匹配起始指定字符串
        /// </summary>
        public static readonly CondOpr LikeLeft = new CondOpr("like");
        /// <summary>
        /// 模糊匹配结尾指定字符串
        /// </summary>
        public static readonly CondOpr LikeRight = new CondOpr("like");
        /// <summary>
        /// 无
        /// </summary>
        public static readonly CondOpr None = new CondOpr(null);
        /// <summary>
        /// 不等于
        /// </summary>
        public static readonly CondOpr NotEquals = new CondOpr("<>");
        /// <summary>
        /// 存在集合
        /// </summary>
        public static readonly CondOpr IN = new CondOpr("IN");
        /// <summary>
        /// 不存在集合
        /// </summary>
        public static readonly CondOpr NotIN = new CondOpr("NOT IN");

        /// <summary>
        /// The SQL text is the only state, so Like, LikeLeft and LikeRight all render "like"; their
        /// difference is not carried here, and the static instance itself must be compared, not its
        /// text.
        /// </summary>
        private string m_sqlCondOpr;

        /// <summary>
        /// The constructor is private, so the static fields are the only instances and reference
        /// comparison between operators holds.
        /// </summary>
        private CondOpr(string sqlCondOpr)
        {
            m_sqlCondOpr = sqlCondOpr;
        }

        /// <summary>
        /// 输出where条件操作符
        /// </summary>
        public override string ToString()
        {
            // None returns null, so callers that splice this into SQL must check for it first.
            return m_sqlCondOpr;
        }
    }
       
}
