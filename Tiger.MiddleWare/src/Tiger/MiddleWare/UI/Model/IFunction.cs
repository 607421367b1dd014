/*
 * Contract with a bool state check plus open and close calls that can pass text back through msg.
 */
namespace
#nullable disable
Tiger.MiddleWare.UI.Model;

public interface IFunction
{
  bool CheckFunctionState();

  bool OpenFunction(ref string msg);

  bool CloseFunction(ref string msg);
}
