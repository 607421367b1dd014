namespace ObmeNia.Service.TigerPayService {
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TigerPayService.ITigerPayService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ITigerPayService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerPayService/Pay", ReplyAction="http://tempuri.org/ITigerPayService/PayResponse")]
        TigerPay.Models.TigerPayResult<byte[]> Pay(byte[] parameterContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerPayService/Query", ReplyAction="http://tempuri.org/ITigerPayService/QueryResponse")]
        TigerPay.Models.TigerPayResult<byte[]> Query(byte[] parameterContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerPayService/Refund", ReplyAction="http://tempuri.org/ITigerPayService/RefundResponse")]
        TigerPay.Models.TigerPayResult<byte[]> Refund(byte[] parameterContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerPayService/QueryRefund", ReplyAction="http://tempuri.org/ITigerPayService/QueryRefundResponse")]
        TigerPay.Models.TigerPayResult<byte[]> QueryRefund(byte[] parameterContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerPayService/UpdateOrderState", ReplyAction="http://tempuri.org/ITigerPayService/UpdateOrderStateResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TigerPay.Models.TigerPayResult<byte[]>))]
        TigerPay.Models.TigerPayResult UpdateOrderState(string parameter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerPayService/GetTigerSoftUpgradeInfo", ReplyAction="http://tempuri.org/ITigerPayService/GetTigerSoftUpgradeInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeInfo(string guid, string oldSoftInfo, bool isCompress, bool isCompressSpecified, int currentIndex, bool currentIndexSpecified);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerPayService/GetTigerSoftUpgradeContentInfo", ReplyAction="http://tempuri.org/ITigerPayService/GetTigerSoftUpgradeContentInfoResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfClientDataInteractionInfocZqqTPUk GetTigerSoftUpgradeContentInfo(string guid, string newSoftInfo, int currentIndex);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITigerPayService/GetTigerPayServices", ReplyAction="http://tempuri.org/ITigerPayService/GetTigerPayServicesResponse")]
        ObmeNia.Service.ServiceReference2.ClientMobileReportResultOfArrayOfstringuHEDJ7Dj GetTigerPayServices(string guid, string[] parameter);
    }
}
