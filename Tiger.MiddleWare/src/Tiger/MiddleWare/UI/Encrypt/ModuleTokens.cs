/*
 * Turns metadata tokens of the declaring assembly into runtime type and field handles. The static
 * constructor runs before first use. It takes the first module that Assembly.GetModules returns
 * for the assembly containing ModuleTokens and stores that module's ModuleHandle in moduleHandle,
 * which both resolvers share. BufferCodec.ResolveTypeHandle forwards here. The other members wrap
 * single framework calls in non-inlined methods.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace
#nullable disable
Tiger.MiddleWare.UI.Encrypt;

internal partial class ModuleTokens
{
  internal static System.ModuleHandle moduleHandle;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static RuntimeTypeHandle ResolveTypeHandle(int token)
  {
    // A token that names no type in that module makes the framework call throw.
    return ModuleTokens.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static RuntimeFieldHandle ResolveFieldHandle(int token)
  {
    return ModuleTokens.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public ModuleTokens() => rJIxxPYF3Fd1yprvxq30(this);

  [MethodImpl(MethodImplOptions.NoInlining)]
  static ModuleTokens()
  {
    ModuleTokens.moduleHandle = ModuleTokens.GetModuleHandle(((object[]) ModuleTokens.GetModules((object) ModuleTokens.GetTypeFromHandle(typeof (ModuleTokens).TypeHandle).Assembly))[0]);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool ReturnTrue() => true;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool ReturnFalse() => false;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static Type GetTypeFromHandle(RuntimeTypeHandle a) => Type.GetTypeFromHandle(a);

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object GetModules(object a) => ((Assembly) a).GetModules();

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static System.ModuleHandle GetModuleHandle(object a) => ((Module) a).ModuleHandle;
}
