/*
 * WCF service contract with one operation, GetOnLine, returning a byte array.
 */
using System.ServiceModel;
namespace
#nullable disable
Tiger.MiddleWare.UI;

[ServiceContract]
public interface IMiddleWare
{
  [OperationContract]
  byte[] GetOnLine();
}
