using System.CodeDom.Compiler;
using System.ServiceModel;
namespace
#nullable disable
Tiger.MiddleWare.UI.PayService;

[ServiceContract(ConfigurationName = "PayService.PayService")]
[GeneratedCode("System.ServiceModel", "4.0.0.0")]
public interface PayService
{
  [OperationContract(Action = "http://tempuri.org/PayService/Test", ReplyAction = "http://tempuri.org/PayService/TestResponse")]
  string Test(string c);

  [OperationContract(Action = "http://tempuri.org/PayService/Pay", ReplyAction = "http://tempuri.org/PayService/PayResponse")]
  TigerPayResult Pay(
    string type,
    string branch_no,
    string terminal_id,
    string cashier_no,
    string subject,
    string item_str,
    string sheet_no,
    decimal amount,
    string user_barcode,
    string open_id,
    int fq_pay,
    string pay_time,
    string paramater);

  [OperationContract(Action = "http://tempuri.org/PayService/NativePay", ReplyAction = "http://tempuri.org/PayService/NativePayResponse")]
  TigerPayResult NativePay(
    string type,
    string branch_no,
    string terminal_id,
    string cashier_no,
    string subject,
    string item_str,
    string sheet_no,
    decimal amount,
    string open_id,
    int fq_pay,
    string pay_time,
    string paramater);

  [OperationContract(Action = "http://tempuri.org/PayService/Query", ReplyAction = "http://tempuri.org/PayService/QueryResponse")]
  TigerPayResult Query(
    string type,
    string branch_no,
    string terminal_id,
    string cashier_no,
    string sheet_no,
    string trade_no,
    string user_barcode,
    string pay_time,
    string paramater);

  [OperationContract(Action = "http://tempuri.org/PayService/Refund", ReplyAction = "http://tempuri.org/PayService/RefundResponse")]
  TigerPayResult Refund(
    string type,
    string branch_no,
    string terminal_id,
    string cashier_no,
    string sheet_no,
    string trade_no,
    string refund_sheet_no,
    decimal amount,
    decimal refund_amount,
    string pay_time,
    string paramater);

  [OperationContract(Action = "http://tempuri.org/PayService/RefundQuery", ReplyAction = "http://tempuri.org/PayService/RefundQueryResponse")]
  TigerPayResult RefundQuery(
    string type,
    string branch_no,
    string terminal_id,
    string cashier_no,
    string sheet_no,
    string trade_no,
    string refund_sheet_no,
    string refund_trade_no,
    string pay_time,
    string paramater);
}
