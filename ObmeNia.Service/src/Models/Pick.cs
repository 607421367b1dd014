
namespace ObmeNia.Service.Models
{
    /// <summary>
    /// 拣货组
    /// </summary>
    public class BaPickGroup
    {
        /// <summary>
        /// 拣货组编码
        /// </summary>
        public string pick_gp { get; set; }
        /// <summary>
        /// 拣货组名称
        /// </summary>
        public string pick_name { get; set; }
        /// <summary>
        /// An explicit parameterless constructor, kept so serializers can still create the object
        /// if other constructors are added. Both properties start as null.
        /// </summary>
        public BaPickGroup() : base()
        {

        }
    }

    /// <summary>
    /// 路线
    /// </summary>
    public class BaRoute
    {
        /// <summary>
        /// 线路编编码
        /// </summary>
        public string route_no { get; set; }

        /// <summary>
        /// 线路名称
        /// </summary>
        public string route_name { get; set; }

        /// <summary>
        /// 店铺集合
        /// </summary>
        public BaBranch[] branchs { get; set; }

        /// <summary>
        /// branchs is not initialised here and stays null until assigned, so callers must check for
        /// null before looping over it.
        /// </summary>
        public BaRoute() : base()
        {
        }
    }
}
