using System;
using System.ServiceModel;


namespace Tiger.MobileReport.Console.HttpsMobileReport
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "HttpsMobileReport.MobileReportActionService")]
    public interface MobileReportActionService
    {
        [OperationContract(Action = "http://tempuri.org/MobileReportActionService/GetAction", ReplyAction = "http://tempuri.org/MobileReportActionService/GetActionResponse")]
        byte[] GetAction(string serialNo, bool isCompress);

        [OperationContract(Action = "http://tempuri.org/MobileReportActionService/Start", ReplyAction = "http://tempuri.org/MobileReportActionService/StartResponse")]
        byte[] Start(string serialNo, bool forced, string productType, int reportCurrentDbVer, int mainSoftCurrentDbVer, bool isCompress);

        [OperationContract(Action = "http://tempuri.org/MobileReportActionService/CheckState", ReplyAction = "http://tempuri.org/MobileReportActionService/CheckStateResponse")]
        bool CheckState(string serialNo);

        [OperationContract(Action = "http://tempuri.org/MobileReportActionService/SetAction", ReplyAction = "http://tempuri.org/MobileReportActionService/SetActionResponse")]
        Tiger.MobileReport.ClientModels.ClientMobileReportResult SetAction(byte[] result, bool isCompress);

        [OperationContract(Action = "http://tempuri.org/MobileReportActionService/SendWechatMessage", ReplyAction = "http://tempuri.org/MobileReportActionService/SendWechatMessageResponse")]
        bool SendWechatMessage(string type, string openid, string content);
    }
}
