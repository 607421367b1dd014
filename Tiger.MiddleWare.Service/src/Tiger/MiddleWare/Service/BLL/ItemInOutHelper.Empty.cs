using Tiger.NewHandler;
using ZaldeRix;
using Tiger.Utility;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL
{
    public partial class ItemInOutHelper
    {
    }
}
