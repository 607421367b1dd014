/*
 * Empty abstract base for data models, constructed only through subclasses such as BaEnum.
 */
namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 数据基础模型。
    /// </summary>
    public abstract class BaseData
    {
        protected BaseData()
        {
        }
    }
}
