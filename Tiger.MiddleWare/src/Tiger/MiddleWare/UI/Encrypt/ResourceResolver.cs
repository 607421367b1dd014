/*
 * Lets this assembly answer resource lookups from a second assembly held in resourceAssembly, and
 * carries a byte-buffer codec. Register subscribes OnResourceResolve to AppDomain.ResourceResolve
 * once. That handler and GetResourceNames both call WIci3S9ZW4 first while loaded is false, then
 * read resourceNames and resourceAssembly. BufferCodec provides endian-aware pointer helpers and
 * file and buffer compress and decompress entry points that forward to CompressInto and
 * DecompressInto. It also provides InvokeConverter, which calls a byte[] method found through a
 * metadata token.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
namespace
#nullable disable
Tiger.MiddleWare.UI.Encrypt;

internal partial class ResourceResolver
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static string[] GetResourceNames(object assembly)
  {
    // Any assembly other than the one containing ResourceResolver gets its own manifest names
    // unchanged; only this assembly's list is merged.
    if (assembly != (object) typeof (ResourceResolver).Assembly)
      return ((Assembly) assembly).GetManifestResourceNames();
    // resourceAssembly must be non-null once this returns, or the GetManifestResourceNames call
    // below throws NullReferenceException.
    if (!ResourceResolver.loaded)
      ResourceResolver.WIci3S9ZW4();
    // The result lists this assembly's own names first, then those of resourceAssembly, keeping
    // duplicates across the two.
    List<string> stringList = new List<string>();
    stringList.AddRange((IEnumerable<string>) ((Assembly) assembly).GetManifestResourceNames());
    stringList.AddRange((IEnumerable<string>) ((Assembly) ResourceResolver.resourceAssembly).GetManifestResourceNames());
    return stringList.ToArray();
  }

  /// <summary>
  /// Handler for AppDomain.ResourceResolve: returns resourceAssembly when the requested name equals
  /// an entry of resourceNames, otherwise null so resolution continues elsewhere.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static Assembly OnResourceResolve(object sender, object args)
  {
    if (!ResourceResolver.loaded)
      ResourceResolver.WIci3S9ZW4();
    string name = ((ResolveEventArgs) args).Name;
    // Linear scan using string ==, an exact ordinal, case-sensitive match; with the initial empty
    // array nothing matches and null comes back.
    for (int index = 0; index < ((Array) ResourceResolver.resourceNames).Length; ++index)
    {
      if ((string) ((object[]) ResourceResolver.resourceNames)[index] == name)
        return (Assembly) ResourceResolver.resourceAssembly;
    }
    return (Assembly) null;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void Register()
  {
    // The registered flag makes repeated calls subscribe only once; constructing ResourceResolver
    // directly bypasses it and adds another subscription.
    if (ResourceResolver.registered)
      return;
    ResourceResolver.registered = true;
    new ResourceResolver();
  }

  /// <summary>
  /// Each instance adds one more OnResourceResolve handler to the current AppDomain.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public ResourceResolver() => AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(ResourceResolver.OnResourceResolve);

  /// <summary>
  /// Names answered by OnResourceResolve, held as object and cast to object[] or Array where read;
  /// starts as an empty array.
  /// </summary>
  private static object resourceNames = (object) new string[0];
  /// <summary>
  /// Assembly returned for matching names and merged into GetResourceNames; null until assigned.
  /// </summary>
  private static object resourceAssembly = (object) null;
  private static bool loaded = false;
  private static bool registered = false;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static Type GetTypeFromHandle(RuntimeTypeHandle a) => Type.GetTypeFromHandle(a);

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object GetManifestResourceStream(object a, object b)
  {
    return ((Assembly) a).GetManifestResourceStream((string) b);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object GetBaseStream(object a) => ((BinaryReader) a).BaseStream;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static void SetPosition(object a, long b) => ((Stream) a).Position = b;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static long GetLength(object a) => ((Stream) a).Length;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object ReadBytes(object a, int b) => ((BinaryReader) a).ReadBytes(b);

  /// <summary>
  /// Runs BufferCodec.Decompress over the whole buffer from offset zero.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object Unpack(object a) => ResourceResolver.BufferCodec.Decompress(a);

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object ConvertBuffer(object a) => ResourceResolver.BufferCodec.InvokeConverter(a);

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static object GetManifestResourceNames(object a) => ((Assembly) a).GetManifestResourceNames();

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool ReturnTrue() => true;

  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static bool ReturnFalse() => false;

  internal partial class BufferCodec
  {
    /// <summary>
    /// Reads an unsigned value of sz bytes stored least-significant byte first. On little-endian
    /// hosts it reads a full 4 bytes whatever sz is, so four bytes must be readable. On big-endian
    /// hosts it assembles exactly sz bytes, e.g. bytes 34 12 with sz 2 give 0x1234, and any sz
    /// outside 1 to 4 yields 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe uint ReadValue(void* dest, uint sz)
    {
      uint num = 0;
      if (BitConverter.IsLittleEndian)
        return *(uint*) dest;
      byte* numPtr = (byte*) dest;
      uint num1 = sz;
      switch (num1)
      {
        case 1:
          num = (uint) *numPtr;
          break;
        case 2:
          num = (uint) *numPtr | (uint) numPtr[1] << 8;
          break;
        case 3:
          num = ((uint) *numPtr | (uint) numPtr[1] << 8 | (uint) numPtr[2] << 16);
          break;
        case 4:
          num = ((uint) *numPtr | (uint) numPtr[1] << 8 | (uint) numPtr[2] << 16 | (uint) numPtr[3] << 24);
          break;
      }
      return num;
    }

    /// <summary>
    /// Mirror of ReadValue. Little-endian hosts store one byte for sz 1 but a full 4 bytes for sz 2
    /// to 4, overwriting bytes past sz. Big-endian hosts write exactly sz bytes low byte first,
    /// e.g. src 0x00ABCDEF with sz 3 writes EF CD AB. Other sz values write nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe void WriteValue(uint src, void* dest, uint sz)
    {
      if (BitConverter.IsLittleEndian)
      {
        uint num = sz;
        switch (num)
        {
          case 1:
            *(byte*) dest = (byte) src;
            break;
          case 2:
          case 3:
          case 4:
            *(int*) dest = (int) src;
            break;
        }
      }
      else
      {
        byte* numPtr1 = (byte*) dest;
        uint num = sz;
        switch (num)
        {
          case 1:
            *numPtr1 = (byte) src;
            break;
          case 2:
            *numPtr1 = (byte) src;
            numPtr1[1] = (byte) (src >> 8);
            break;
          case 3:
            *numPtr1 = (byte) src;
            numPtr1[1] = (byte) (src >> 8);
            numPtr1[2] = (byte) (src >> 16);
            break;
          case 4:
            *numPtr1 = (byte) src;
            numPtr1[1] = (byte) (src >> 8);
            numPtr1[2] = (byte) (src >> 16);
            byte* numPtr2 = numPtr1 + 3;
            *numPtr2 = (byte) (src >> 24);
            break;
        }
      }
    }

    /// <summary>
    /// Stops at the first differing byte; a length of zero returns true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe bool BytesEqual(void* a, void* b, uint length)
    {
      bool flag = true;
      for (uint index = 0; flag && index < length; ++index)
        flag = ((byte*) a)[index] == ((byte*) b)[index];
      return flag;
    }

    /// <summary>
    /// Checks whether src starts with the ASCII bytes of str; only str's byte count is compared, so
    /// an empty str always matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe bool EqualsAscii(void* src, object str)
    {
      byte[] bytes = (byte[]) ResourceResolver.BufferCodec.GetBytes(ResourceResolver.BufferCodec.GetAsciiEncoding(), str);
      fixed (byte* numPtr = bytes)
        return ResourceResolver.BufferCodec.BytesEqual(src, (void*) numPtr, (uint) bytes.Length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe void Fill(void* dest, byte val, uint length)
    {
      for (uint index = 0; index < length; ++index)
        ((byte*) dest)[index] = val;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe void Copy(void* dest, void* src, uint length)
    {
      for (uint index = 0; index < length; ++index)
        ((byte*) dest)[index] = ((byte*) src)[index];
    }

    /// <summary>
    /// Writes str's ASCII bytes with no terminator or length prefix; dest must have room for all of
    /// them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe void WriteAscii(void* dest, object str)
    {
      byte[] bytes = (byte[]) ResourceResolver.BufferCodec.GetBytes(ResourceResolver.BufferCodec.GetAsciiEncoding(), str);
      fixed (byte* numPtr = bytes)
        ResourceResolver.BufferCodec.Copy(dest, (void*) numPtr, (uint) bytes.Length);
    }

    /// <summary>
    /// On little-endian hosts this moves 4-byte words. A length under 5 copies one word. Longer
    /// lengths step by 4 until dest reaches dest plus length, so length 6 writes 8 bytes, and up to
    /// 3 bytes past the range can be written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static unsafe void CopyForward(byte* dest, byte* src, uint length)
    {
      if (BitConverter.IsLittleEndian)
      {
        if (length < 5U)
        {
          *(int*) dest = (int) *(uint*) src;
          return;
        }
        byte* numPtr1 = dest + (int) length;
        while ((nuint) (nint) dest < (nuint) (nint) numPtr1)
        {
          *(int*) dest = (int) *(uint*) src;
          byte* numPtr2 = dest + 4;
          byte* numPtr3 = src + 4;
          dest = numPtr2;
          src = numPtr3;
        }
      }
      else
      {
        // More than 8 bytes, with src ending before dest, means no overlap and goes to Copy.
        // Otherwise a forward byte loop runs, where a dest just after src rereads bytes it already
        // wrote, so a gap of 1 repeats one byte length times.
        if (length > 8U && (nuint) (nint) (src + (int) length) < (nuint) (nint) dest)
        {
          ResourceResolver.BufferCodec.Copy((void*) dest, (void*) src, length);
          return;
        }
        byte* numPtr1 = dest + (int) length;
        while ((nuint) (nint) dest < (nuint) (nint) numPtr1)
        {
          *dest = *src;
          dest = dest + 1;
          src = src + 1;
        }
      }
    }

    /// <summary>
    /// Both ReadLength overloads go through ReadLengthAs and differ only in mode: FromStart at
    /// offset zero or FromOffset at the given offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static uint ReadLength(object a)
    {
      return ResourceResolver.BufferCodec.ReadLengthAs(a, 0U, ResourceResolver.zLmFVG97bnVn0M7UVW.FromStart);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static uint ReadLength(object Buffer, uint Offset)
    {
      return ResourceResolver.BufferCodec.ReadLengthAs(Buffer, Offset, ResourceResolver.zLmFVG97bnVn0M7UVW.FromOffset);
    }

    /// <summary>
    /// Opens the file read-only with FileShare.Read, sizes the array to the stream length and
    /// closes the stream in finally even when reading throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static byte[] ReadFile(object Filename)
    {
      byte[] numArray = (byte[]) null;
      FileStream fileStream = (FileStream) ResourceResolver.BufferCodec.OpenFile(Filename, FileMode.Open, FileAccess.Read, FileShare.Read);
      try
      {
        numArray = new byte[ResourceResolver.BufferCodec.GetStreamLength((object) fileStream)];
        ResourceResolver.BufferCodec.ReadStream((object) fileStream, (object) numArray, 0, numArray.Length);
      }
      finally
      {
        ResourceResolver.BufferCodec.CloseStream((object) fileStream);
      }
      return numArray;
    }

    /// <summary>
    /// CompressFile and DecompressFile read the entire file through LoadFile, then run the
    /// whole-buffer Compress or Decompress on it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] CompressFile(object Filename)
    {
      byte[] a = (byte[]) ResourceResolver.BufferCodec.LoadFile(Filename);
      return (byte[]) ResourceResolver.BufferCodec.CompressBuffer((object) a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] DecompressFile(object Filename)
    {
      byte[] a = (byte[]) ResourceResolver.BufferCodec.LoadFile(Filename);
      return (byte[]) ResourceResolver.BufferCodec.DecompressBuffer((object) a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] Compress(object Buffer)
    {
      // Covers the entire array; an array length is never negative, so ToUInt32 cannot overflow
      // here.
      return (byte[]) ResourceResolver.BufferCodec.CompressRange(Buffer, 0U, ResourceResolver.BufferCodec.ToUInt32(((Array) Buffer).Length));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] Decompress(object Buffer)
    {
      return (byte[]) ResourceResolver.BufferCodec.DecompressRange(Buffer, 0U);
    }

    /// <summary>
    /// Resolves a type from metadata token 16777313 through ModuleTokens and takes a method name
    /// from GetString. It then finds the public method on that type that takes one byte[] and
    /// invokes it statically with a. If no such method exists, method is null and the Invoke
    /// wrapper throws NullReferenceException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object InvokeConverter(object a)
    {
      Type type = ResourceResolver.BufferCodec.GetTypeFromHandle(ResourceResolver.BufferCodec.ResolveTypeHandle(16777313));
      object methodName = ResourceResolver.BufferCodec.GetString(266522);
      Type[] types = new Type[1]
      {
        ResourceResolver.BufferCodec.GetTypeFromHandle(typeof (byte[]).TypeHandle)
      };
      MethodInfo method = type.GetMethod((string) methodName, types);
      object[] arguments = new object[1]{ a };
      return ResourceResolver.BufferCodec.Invoke((object) method, (object) null, (object) arguments);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] Compress(object Buffer, uint Offset, uint Length)
    {
      // Scratch output is the input length plus 36000 bytes, e.g. 37000 for a 1000-byte range;
      // CompressInto returns how many bytes it used, and only that prefix is copied out.
      byte[] out_buffer = new byte[Length + 36000U];
      uint in_buffer_len = ResourceResolver.BufferCodec.CompressInto(Buffer, Offset, (object) out_buffer, Length);
      byte[] numArray = new byte[in_buffer_len];
      for (uint index = 0; index < in_buffer_len; ++index)
        numArray[index] = out_buffer[index];
      return numArray;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] Decompress(object Buffer, uint Offset)
    {
      // The decompressed size is read from the buffer at Offset before anything is allocated.
      uint length = ResourceResolver.BufferCodec.ReadLengthAt(Buffer, Offset);
      byte[] array = (byte[]) null;
      // A stored length of zero returns null rather than an empty array, so callers must check for
      // null.
      if (length != 0U)
      {
        array = new byte[length];
        ResourceResolver.BufferCodec.DecompressInto(Buffer, Offset, (object) array);
      }
      return array;
    }

    /// <summary>
    /// EnsureLoader runs LoaderInit.Initialize before K2FxB9Ywr7dfWnngSypK receives the new
    /// instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BufferCodec()
    {
      ResourceResolver.BufferCodec.EnsureLoader();
      K2FxB9Ywr7dfWnngSypK(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetAsciiEncoding() => (object) Encoding.ASCII;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetBytes(object a, object b)
    {
      return ((Encoding) a).GetBytes((string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetString(int a)
    {
      return zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static uint ReadLengthAs(
      object a,
      uint b,
      ResourceResolver.zLmFVG97bnVn0M7UVW c)
    {
      return uMSiJ5VWRQ(a, b, c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static uint ReadLengthOf(object a) => ResourceResolver.BufferCodec.ReadLength(a);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitializeArray(object a, RuntimeFieldHandle b)
    {
      RuntimeHelpers.InitializeArray((Array) a, b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object OpenFile(object a, FileMode b, FileAccess c, FileShare d)
    {
      return File.Open((string) a, b, c, d);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long GetStreamLength(object a) => ((Stream) a).Length;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ReadStream(object a, object b, int c, int d)
    {
      return ((Stream) a).Read((byte[]) b, c, d);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CloseStream(object a) => ((Stream) a).Close();

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object LoadFile(object a) => ResourceResolver.BufferCodec.ReadFile(a);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object CompressBuffer(object a) => ResourceResolver.BufferCodec.Compress(a);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object DecompressBuffer(object a) => ResourceResolver.BufferCodec.Decompress(a);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static uint ToUInt32(int a) => Convert.ToUInt32(a);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object CompressRange(object a, uint b, uint c)
    {
      return ResourceResolver.BufferCodec.Compress(a, b, c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object DecompressRange(object a, uint b)
    {
      return ResourceResolver.BufferCodec.Decompress(a, b);
    }

    /// <summary>
    /// Forwards to ModuleTokens, whose static constructor supplies the module handle that resolves
    /// the token.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static RuntimeTypeHandle ResolveTypeHandle(int token)
    {
      return ModuleTokens.ResolveTypeHandle(token);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type GetTypeFromHandle(RuntimeTypeHandle a) => Type.GetTypeFromHandle(a);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object Invoke(object a, object b, object c)
    {
      return ((MethodBase) a).Invoke(b, (object[]) c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static uint CompressInto(object a, uint b, object c, uint d)
    {
      return womiWNZ7La(a, b, c, d);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static uint ReadLengthAt(object a, uint b)
    {
      return ResourceResolver.BufferCodec.ReadLength(a, b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static uint DecompressInto(object a, uint b, object c)
    {
      return GDMiR5eoLU(a, b, c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void EnsureLoader() => LoaderInit.Initialize();
  }
}
