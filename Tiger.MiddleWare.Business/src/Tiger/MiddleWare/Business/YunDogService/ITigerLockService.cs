using System.ServiceModel;

namespace Tiger.MiddleWare.Business.YunDogService
{
    /// <summary>
    /// 云加密锁服务契约 (TigerLockService)
    /// </summary>
    [ServiceContract(ConfigurationName = "YunDogService.ITigerLockService")]
    public interface ITigerLockService
    {
        [OperationContract]
        TigerLockResultInfoOfstring Login(string serialNo, string macAddress, params string[] parameter);

        [OperationContract]
        TigerLockResultInfoOfbase64Binary TigerSoftdog(string guid, int codeLength, byte[] codes, params string[] parameters);

        [OperationContract]
        TigerLockResultInfo RequestYunDog(string serialNo, string macAddress, params string[] parameters);

        [OperationContract]
        TigerLockResultInfoOfint RequestYunDogState(string serialNo, string macAddress, params string[] parameters);
    }
}
