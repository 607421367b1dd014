/*
 * Holds a static Initialize hook with an empty body. BufferCodec's constructor calls it through
 * EnsureLoader before its own setup.
 */
using System.Runtime.CompilerServices;
namespace
#nullable disable
Tiger.MiddleWare.UI.Encrypt;

internal partial class LoaderInit
{
  private static bool initialized = false;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void Initialize()
  {
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public LoaderInit() => KwbRjLYFyZfqhqEK7u9C(this);
}
