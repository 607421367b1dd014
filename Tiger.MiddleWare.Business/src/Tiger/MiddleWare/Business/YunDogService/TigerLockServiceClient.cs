using System.ServiceModel;
using System.CodeDom.Compiler;

namespace Tiger.MiddleWare.Business.YunDogService
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class TigerLockServiceClient : ClientBase<ITigerLockService>, ITigerLockService
    {

        public TigerLockServiceClient()
        {
        }

        public TigerLockServiceClient(string endpointConfigurationName) :
                    base(endpointConfigurationName)
        {
        }

        public TigerLockServiceClient(string endpointConfigurationName, string remoteAddress) :
                    base(endpointConfigurationName, remoteAddress)
        {
        }

        public TigerLockServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                    base(endpointConfigurationName, remoteAddress)
        {
        }

        public TigerLockServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                    base(binding, remoteAddress)
        {
        }

        public TigerLockResultInfoOfstring Login(string serialNo, string macAddress, string[] parameter)
        {
            return base.Channel.Login(serialNo, macAddress, parameter);
        }

        public TigerLockResultInfoOfbase64Binary TigerSoftdog(string guid, int codeLength, byte[] codes, string[] parameters)
        {
            return base.Channel.TigerSoftdog(guid, codeLength, codes, parameters);
        }

        public TigerLockResultInfo RequestYunDog(string serialNo, string macAddress, string[] parameters)
        {
            return base.Channel.RequestYunDog(serialNo, macAddress, parameters);
        }

        public TigerLockResultInfoOfint RequestYunDogState(string serialNo, string macAddress, string[] parameters)
        {
            return base.Channel.RequestYunDogState(serialNo, macAddress, parameters);
        }
    }
}
