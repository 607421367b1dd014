using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 进销存未审核流水传输模型: the same fields as JxcFlow, sent for the unapproved statements.
    /// </summary>
    [DataContract]
    public class UnapprovedJxcFlow : JxcFlow
    {
    }
}
