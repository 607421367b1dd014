using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务限流特性：把并发调用数、会话数、实例数写到服务的每个通道分发器上。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ServiceThrottlingAttribute : Attribute, IServiceBehavior
    {
        /// <summary>
        /// 最大并发调用数
        /// </summary>
        public int MaxConcurrentCalls { get; private set; }

        /// <summary>
        /// 最大并发会话数
        /// </summary>
        public int MaxConcurrentSessions { get; private set; }

        /// <summary>
        /// 最大并发实例数
        /// </summary>
        public int MaxConcurrentInstances { get; private set; }

        public ServiceThrottlingAttribute(int maxConcurrentCalls, int maxConcurrentSessions, int maxConcurrentInstances)
        {
            MaxConcurrentCalls = maxConcurrentCalls;
            MaxConcurrentSessions = maxConcurrentSessions;
            MaxConcurrentInstances = maxConcurrentInstances;
        }

        void IServiceBehavior.Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        void IServiceBehavior.AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        void IServiceBehavior.ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                ChannelDispatcher dispatcher = dispatcherBase as ChannelDispatcher;
                if (dispatcher == null)
                {
                    continue;
                }
                dispatcher.ServiceThrottle.MaxConcurrentCalls = MaxConcurrentCalls;
                dispatcher.ServiceThrottle.MaxConcurrentSessions = MaxConcurrentSessions;
                dispatcher.ServiceThrottle.MaxConcurrentInstances = MaxConcurrentInstances;
            }
        }
    }
}
