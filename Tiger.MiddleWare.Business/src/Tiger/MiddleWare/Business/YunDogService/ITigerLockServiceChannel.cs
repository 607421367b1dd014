using System.ServiceModel;

namespace Tiger.MiddleWare.Business.YunDogService
{
    /// <summary>
    /// 云加密锁服务通道
    /// </summary>
    public interface ITigerLockServiceChannel : ITigerLockService, IClientChannel
    {
    }
}
