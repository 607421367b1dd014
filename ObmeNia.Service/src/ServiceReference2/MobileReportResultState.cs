namespace ObmeNia.Service.ServiceReference2
{
    /// <summary>
    /// State of a mobile-report service reply (data contract; no value of it is read here).
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "MobileReportResultState", Namespace = "http://schemas.datacontract.org/2004/07/Globals")]
    public enum MobileReportResultState
    {
    }
}
