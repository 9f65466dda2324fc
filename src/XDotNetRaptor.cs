/*
 * Connects a native host to .NET reflection. Native wrapper objects for assemblies, types,
 * constructors, methods, fields, properties, parameters, streams and exceptions each keep a
 * GCHandle value in a 4-byte slot at a fixed offset. The static methods here allocate, retarget,
 * read and free those handles, read reflection data through them, and cache that data as native
 * strings. Call arguments are read from native stack levels of 32 bytes and turned into objects
 * and Type arrays, which are used to pick and invoke methods and constructors; failures are
 * reported into a native error object. The rest is module start and unload support: a domain
 * counter, once-only unload handling, a lazily created lock, and growable lists of encoded exit
 * callbacks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
  /// <summary>
  /// The first domain-unload callback sets this flag to 1 through Interlocked.Exchange, so the
  /// unload work in bss runs only once; bsc sets it back to 0. FixedAddressValueType keeps each of
  /// these statics at one address for the life of the domain, so native code can hold pointers to
  /// them.
  /// </summary>
  [FixedAddressValueType]
  internal static int __domain_uninitialized;
  /// <summary>
  /// awy, axd, axi and axl are progress states; bsh, bsf, bse and bsg set them back to 0, one each.
  /// </summary>
  [FixedAddressValueType]
  internal static ModuleSupport.Progress.State awy;
  /// <summary>
  /// bsd sets axa to false.
  /// </summary>
  [FixedAddressValueType]
  internal static bool axa;
  [FixedAddressValueType]
  internal static ModuleSupport.Progress.State axd;
  /// <summary>
  /// bss does its unload work only while this is nonzero; bsb sets it to 0.
  /// </summary>
  [FixedAddressValueType]
  internal static int __domain_initialized;
  [FixedAddressValueType]
  internal static ModuleSupport.Progress.State axi;
  [FixedAddressValueType]
  internal static ModuleSupport.Progress.State axl;
  /// <summary>
  /// Capacity of the per-domain exit callback list, counted in entries. _initatexit_app_domain sets
  /// it to 32, and _atexit_helper raises it each time the list is full.
  /// </summary>
  [FixedAddressValueType]
  internal static uint __exit_list_size_app_domain;
  /// <summary>
  /// Begin and end of the per-domain exit list, both stored in encoded form through EncodePointer.
  /// Equal values mean the list is empty. The growth code in _atexit_helper counts 4 bytes per
  /// entry.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitbegin_app_domain;
  [FixedAddressValueType]
  internal static unsafe delegate*<void>* __onexitend_app_domain;
  /// <summary>
  /// Holds the GCHandle value that btc boxes and returns. btd sets it to null before handing the
  /// lock object to bte.
  /// </summary>
  [FixedAddressValueType]
  internal static unsafe void* __lock_handle;
  /// <summary>
  /// Counts nested bti calls; btj decrements it and calls btg when it reaches 0.
  /// </summary>
  [FixedAddressValueType]
  internal static int __lock_count;

  /// <summary>
  /// Windows pointer decoding, the inverse of EncodePointer. _atexit_helper uses it to turn the
  /// stored exit-list bounds back into usable addresses before reading or growing the list.
  /// </summary>
  [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
  [SuppressUnmanagedCodeSecurity]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SecurityCritical]
  public static extern unsafe void* DecodePointer(void* Ptr);

  [DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
  [SuppressUnmanagedCodeSecurity]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SecurityCritical]
  public static extern unsafe void* _encoded_null();

  /// <summary>
  /// Every exit-list bound is written back through EncodePointer, so the fields never hold a raw
  /// address. A reader must decode a bound before using it.
  /// </summary>
  [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SuppressUnmanagedCodeSecurity]
  [SecurityCritical]
  public static extern unsafe void* EncodePointer(void* Ptr);

  /// <summary>
  /// Declarations marked MethodImplOptions.Unmanaged without a DllImport are native functions in
  /// this same image, called directly. PreserveSig makes the native return value the declared
  /// result, so no HRESULT is turned into an exception.
  /// </summary>
  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTypeCommun* bts(CTypeCommun* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void btt(CTypeCommun* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void btu(CTypeCommun* p0, ushort p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe ushort btv(CTypeCommun* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int btw(CWLCommunArray* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint btx(CWLCommunArray* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int* bty(CWLCommunArray* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe ushort btz(CWLCommunArray* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTypeCommun* bua(CWLCommunArray* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void ayq(CXError* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe sbyte* bub(CAnsiString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int buc(CAnsiString* p0, sbyte* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bud(CAnsiString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial char* bue(CWideString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int buf(CWideString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bug(CWideString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int buh(CAny* p0, void** p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bui(CAnsiString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CAnsiString* buj(CAnsiString* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void buk(CAny* p0, IDecimal* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bul(CAny* p0, double p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bum(CAny* p0, float p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bun(CAny* p0, ulong p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void buo(CAny* p0, uint p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bup(CAny* p0, ushort p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void buq(CAny* p0, byte p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bur(CAny* p0, sbyte p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bus(CAny* p0, short p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void but(CAny* p0, long p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void buu(CAny* p0, int p1);

  /// <summary>
  /// C++ runtime library entry points for native exception handling. They are declared cdecl to
  /// match that library's calling convention.
  /// </summary>
  [DllImport("MSVCR100.dll", EntryPoint = "__CxxUnregisterExceptionObject", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

  [DllImport("MSVCR100.dll", EntryPoint = "__CxxQueryExceptionSize", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern int __CxxQueryExceptionSize();

  [DllImport("MSVCR100.dll", EntryPoint = "__CxxDetectRethrow", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __CxxDetectRethrow(void* p0);

  [DllImport("MSVCR100.dll", EntryPoint = "__CxxRegisterExceptionObject", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

  [DllImport("MSVCR100.dll", EntryPoint = "__CxxExceptionFilter", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void buv(CTString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int buw(CDateTimeBase* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bux(CDateTimeBase* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int buy(CDateTimeBase* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int buz(CDateTimeBase* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bva(CDateTimeBase* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bvb(CDateTimeBase* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bvc(CDateTimeBase* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bvd(CDateTimeBase* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bve(CDateTimeBase* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bvf(CDateTimeBase* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bvg(CDateTimeBase* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bvh(CDateTimeBase* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bvi(CDateTimeBase* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bvj(CDateTimeBase* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bvk(CDateTimeBase* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bvl(CTString* p0, char* p1, char* p2, int p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bvm(CTString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bvn(CAny* p0, ushort p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bvo(CAny* p0, CMoney p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bvp(CXError* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void gTermModule();

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static partial void gInitModule();

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bvr(CAddRefRelease* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CAddRefRelease* bvs(CAddRefRelease* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bvt(CWideString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CWideString* bvu(CWideString* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bvv(CAny* p0, char** p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bvw(CAny* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CAny* bvx(CAny* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe ushort bvy(CAny* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTString* bvz(CTString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial char* bwa(CTString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial char* bwb(CTString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bwc(CAny* p0, int p1);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void* @new(uint p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bwd(CAny* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CTString* bvz(CTString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bwe(CTString* p0);

  [DllImport("MSVCR100.dll", EntryPoint = "??_V@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bwf(void* p0);

  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void delete(void* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CListeAttributCommun* bwg(CListeAttributCommun* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bwh(CListeAttributCommun* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTypeCommun* bts(CTypeCommun* p0, ushort p1, uint p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTypeCommun* bts(CTypeCommun* p0, ushort p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bTraiteDateFormatAnnee4(char* p0, char** p1, char* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bTraiteDateFormatAnnee2(char* p0, char** p1, char* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bTraiteDateFormatMois(char* p0, char** p1, char* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bTraiteDateFormatJour(char* p0, char** p1, char* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bTraiteDateFormatAutre(char* p0, char** p1, char* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bTraiteDateAnnee(char** p0, char** p1, char** p2, char** p3, char** p4);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bTraiteDateMois(char** p0, char** p1, char** p2, char** p3, char** p4);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bTraiteDateJour(char** p0, char** p1, char** p2, char** p3, char** p4);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bTraiteDateAutre(char** p0, char** p1, char** p2, char** p3, char** p4);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bwi(CZLWCompresseur* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CZLWCompresseur* bwj(CZLWCompresseur* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CNomStandardStatique* bwk(CNomStandardStatique* p0, char* p1, char* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial ushort bwl(CSLevel* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial char* bwm(CAccesVM* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bwn(CAccesVM* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CXError* bwo(CAccesVM* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* bwp(CWideString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint bwq(CAccesVM* p0, uint p1, char* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bwr(CAccesVM* p0, uint p1, char* p2, char* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bws(CAccesVM* p0, uint p1, char* p2, char* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bwt(CAccesVM* p0, uint p1, char* p2, char* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bwu(CAccesVM* p0, uint p1, char* p2, char* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bwv(CAccesVM* p0, uint p1, uint p2, char* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bww(CAccesVM* p0, uint p1, uint p2, char* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bwx(CAccesVM* p0, uint p1, ulong p2, uint p3, int p4);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bwy(CAccesVM* p0, uint p1, uint p2, char* p3, int p4);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint bwz(CAccesVM* p0, uint p1, char* p2, long p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bxa(CAccesVM* p0, uint p1, long p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bxb(CAccesVM* p0, void* p1, int* p2, uint* p3, uint* p4, long* p5);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CSLevel* bxc(CAccesVM* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CSLevel* bxd(CAccesVM* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bxe(CAccesVM* p0, ushort p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial IVMExterne* bxf(CAccesVM* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bxg(CAccesVM* p0, void** p1, int** p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bxh(CAccesVM* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bxi(CAccesVM* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bxj(CAccesVM* p0, int* p1, char* p2, IXStream* p3, char* p4, CSimpleBuffer* p5, int p6, char* p7, char* p8, CSimpleBuffer* p9);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bxk(CAccesVM* p0, char* p1, IXStream* p2, char* p3, CSimpleBuffer* p4, int p5);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bxl(CSimpleBuffer* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CSimpleBuffer* bxm(CSimpleBuffer* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bxn(CAccesVM* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bxo(CAccesVM* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* bxp(CSimpleBufferBase* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bxq(CWDUnknown* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bxr(CXError* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CXError* bxs(CXError* p0, _stMyModuleInfo* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bxt(CAccesVM* p0, uint p1, uint p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTString* bxu(CXError* p0, CTString* p1, int p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTString* bxv(CTString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CTString* bxx(CTString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bxy(CTString* p0, [MarshalAs(UnmanagedType.U2)] char p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bxz(CDotNetManager* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe fl* bya(fl* p0, CDotNetType* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void byb(fl* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CDotNetType* byc(fm* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CDotNetType* byd(fn* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool bye(fn* p0, CDotNetType* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CDotNetManager* byf(CDotNetManager* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CTString* caq(CTString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* byg(CDotNetManager* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int byh(CTString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial o* byi(o* p0, int p1, int p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void byj(p* p0, CDotNetFinder.CAssemblyInfo** p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CDotNetFinder.CAssemblyInfo** byk(p* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void byl(CTableauDeBuffer* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void byn(CTableauDeBuffer* p0);

  /// <summary>
  /// Registry functions. They return a Win32 status code, where 0 means success, instead of
  /// throwing.
  /// </summary>
  [DllImport("ADVAPI32.dll", EntryPoint = "RegCloseKey", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int RegCloseKey(HKEY__* p0);

  [DllImport("ADVAPI32.dll", EntryPoint = "RegQueryValueExW", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

  [DllImport("ADVAPI32.dll", EntryPoint = "RegOpenKeyExW", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void byo(CTableauDeBuffer* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int byp(CTableauDeBuffer* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void byq(CAddRefReleaseNoCheck* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bys(CAddRefReleaseNoCheck* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* byt(CDotNetClassName* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* byu(CDotNetClassName* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTString* byv(CDotNetClassName* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int byw(CDotNetClassName* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void byx(s* p0, CDotNetAssembly** p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CDotNetAssembly** byy(s* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void byz(u* p0, CDotNetLoader.STNomAssemblage** p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial CDotNetLoader.STNomAssemblage** bza(u* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static extern unsafe bool bzb(fn* p0, CDotNetType* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bzc(CTString* p0, uint p1, [MarshalAs(UnmanagedType.U2)] char p2, CTString* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzd(CXError* p0, CXError* p1);

  /// <summary>
  /// Compares at most p2 wide characters without regard to case and returns 0 when they match;
  /// _wcsicmp below compares whole strings the same way.
  /// </summary>
  [DllImport("MSVCR100.dll", EntryPoint = "_wcsnicmp", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int _wcsnicmp(char* p0, char* p1, uint p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bze(CXError* p0, CXError* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzf(char* p0, char* p1, char* p2, char* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzg(char* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzh(char* p0, char* p1, char* p2);

  /// <summary>
  /// Writes the module's path into p1, up to p2 characters, and returns the number of characters
  /// written.
  /// </summary>
  [DllImport("KERNEL32.dll", EntryPoint = "GetModuleFileNameW", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bzi(char* p0, CXError* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzh(char* p0, char* p1, char* p2, char* p3);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bzj(CXError* p0);

  [DllImport("MSVCR100.dll", EntryPoint = "_wcsicmp", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int _wcsicmp(char* p0, char* p1);

  /// <summary>
  /// Standard wide-string helpers: a case-sensitive compare, append in place, and length in
  /// characters without the terminating NUL.
  /// </summary>
  [DllImport("MSVCR100.dll", EntryPoint = "wcscmp", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int wcscmp(char* p0, char* p1);

  [DllImport("MSVCR100.dll", EntryPoint = "wcscat", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* wcscat(char* p0, char* p1);

  [DllImport("MSVCR100.dll", EntryPoint = "wcslen", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint wcslen(char* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial void bzl(CXError* p0, int p1, CXError.IInfoErreur* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CWideString* bvu(CWideString* p0, CWideString* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzm(CTString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzn(IXStream* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe IXStream* bzo(IXStream* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe ushort bzp(CTypeCommun* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bzq(CTypeCommun* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int bzr(CWideString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzs(CWideString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzs(CWideString* p0, char* p1, int p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CWideString* bzt(CWideString* p0, CWideString* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CWideString* bzt(CWideString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CWideString* bvu(CWideString* p0, char* p1, int p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint bzu(CDotNetManager* p0, CDotNetConstructor* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CDotNetConstructor* bzv(CDotNetManager* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint bzw(CDotNetManager* p0, CDotNetMethod* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CDotNetMethod* bzx(CDotNetManager* p0, int p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint bzy(CDotNetManager* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe uint bzz(CDotNetManager* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int caa(CTString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int cab(CTString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTString* cac(CTString* p0, CTString* p1, int p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CTString* bxx(CTString* p0, CTString* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int cad(CTString* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* STRRPBRK(char* p0, char* p1);

  /// <summary>
  /// Returns a pointer to the first character of p0 that also appears in p1, or null when none
  /// does.
  /// </summary>
  [DllImport("MSVCR100.dll", EntryPoint = "wcspbrk", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe char* wcspbrk(char* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void cae(CWideString* p0, char* p1, char* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void caf(CWideString* p0, char* p1, char* p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzm(CTString* p0, CWideString* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void bzm(CTString* p0, [MarshalAs(UnmanagedType.U2)] char p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe CWideString* cag(CWideString* p0, CWideString* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void cah(CWideString* p0, char* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int cai(void* p0, void* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int caj(void* p0, void* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int cak(void* p0, void* p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int cal(CAccesVM* p0, uint p1, uint p2);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static unsafe partial int cam(CAccesVM* p0, ulong p1);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int bGetResAnsi20(STRessourceModule* p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe void* _getFiberPtrId();

  [DllImport("MSVCR100.dll", EntryPoint = "_amsg_exit", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _amsg_exit(int p0);

  [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void __security_init_cookie();

  [DllImport("KERNEL32.dll", EntryPoint = "Sleep", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void Sleep(uint p0);

  /// <summary>
  /// Runs the C runtime's termination callbacks without ending the process. bsq calls it only when
  /// axt is set.
  /// </summary>
  [DllImport("MSVCR100.dll", EntryPoint = "_cexit", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void _cexit();

  [DllImport("MSVCR100.dll", EntryPoint = "__FrameUnwindFilter", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

  [DllImport("MSVCR100.dll", EntryPoint = "terminate", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
  [MethodImpl(MethodImplOptions.Unmanaged)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern void terminate();

  /// <summary>
  /// Gets the managed object behind a CDotNetInstance. The handle slot is 12 bytes into the native
  /// object, and azr returns its Target. That Target is null after biz has cleared it.
  /// </summary>
  internal static unsafe object aym(CDotNetInstance* t)
  {
    object gcObjet = azr((GCRootObject*)((nint)t + 12));
    return gcObjet;
  }

  /// <summary>
  /// Turns a native allocation failure into an OutOfMemoryException, which unwinds through the
  /// managed frames.
  /// </summary>
  internal static void ayp()
  {
    throw new OutOfMemoryException();
  }

  /// <summary>
  /// Throws a plain Exception whose message is the wide string, read through the azb(char*)
  /// overload. A null pointer gives a null message, and Exception then supplies its default text.
  /// </summary>
  internal static unsafe void ayq(char* pszErrorMsg)
  {
    string gcszMessage = null;
    gcszMessage = azb(pszErrorMsg);
    throw new Exception(gcszMessage);
  }

  /// <summary>
  /// Copies the path the calling assembly was loaded from into the native string. Location is empty
  /// for assemblies loaded from a byte array, and that empty text is copied unchanged.
  /// </summary>
  internal static unsafe void ayr(Assembly pCallingAssembly, CTString* clstrPath)
  {
    string gcPath = null;
    gcPath = pCallingAssembly.Location;
    aza(clstrPath, gcPath);
  }

  /// <summary>
  /// Exception.ToString() includes the type name, the message, any inner exceptions and the stack
  /// trace. ayt below copies only Message.
  /// </summary>
  internal static unsafe void ays(CTString* cszMessage, Exception pEx)
  {
    string gcStackTrace = null;
    gcStackTrace = pEx.ToString();
    aza(cszMessage, gcStackTrace);
  }

  internal static unsafe void ayt(CTString* cszMessage, Exception pEx)
  {
    aza(cszMessage, pEx.Message);
  }

  /// <summary>
  /// ayu turns the decimal into a native decimal object. That object's pointer, cut to 32 bits, is
  /// written into the first four bytes of pVal. The returned 13 is a type code that azg maps back
  /// to decimal, so callers read pVal as that pointer.
  /// </summary>
  internal static unsafe ushort ayv(void* pVal, decimal stDecimal, IVMExterne* piVM)
  {
    ushort nRetour;
    IDecimal* piLocDecimal = ayu(stDecimal, piVM);
    *(int*)pVal = (int)piLocDecimal;
    nRetour = 13;
    return nRetour;
  }

  /// <summary>
  /// Copies a DateTime into the native date-time one part at a time. bvk runs on the target first.
  /// The parts follow from year down to millisecond, using the ranges DateTime exposes: month 1 to
  /// 12, hour 0 to 23, millisecond 0 to 999.
  /// </summary>
  internal static unsafe void ayy(CDateTime* pclWLDateTime, ref DateTime pNetDateTime)
  {
    bvk((CDateTimeBase*)pclWLDateTime);
    bvj((CDateTimeBase*)pclWLDateTime, pNetDateTime.Year);
    bvi((CDateTimeBase*)pclWLDateTime, pNetDateTime.Month);
    bvh((CDateTimeBase*)pclWLDateTime, pNetDateTime.Day);
    bvg((CDateTimeBase*)pclWLDateTime, pNetDateTime.Hour);
    bvf((CDateTimeBase*)pclWLDateTime, pNetDateTime.Minute);
    bve((CDateTimeBase*)pclWLDateTime, pNetDateTime.Second);
    bvd((CDateTimeBase*)pclWLDateTime, pNetDateTime.Millisecond);
  }

  /// <summary>
  /// Builds a DateTime from seven getters, read in year, month, day, hour, minute, second,
  /// millisecond order, and returns it boxed. The DateTime constructor throws
  /// ArgumentOutOfRangeException if any part is out of range, for example a month of 0 or 13.
  /// </summary>
  internal static unsafe object ayz(CDateTime* pclWLDateTime)
  {
    object gcNetDateTime;
    DateTime gcDateTime = new DateTime(buw((CDateTimeBase*)pclWLDateTime), bux((CDateTimeBase*)pclWLDateTime), buy((CDateTimeBase*)pclWLDateTime), buz((CDateTimeBase*)pclWLDateTime), bva((CDateTimeBase*)pclWLDateTime), bvb((CDateTimeBase*)pclWLDateTime), bvc((CDateTimeBase*)pclWLDateTime));
    gcNetDateTime = gcDateTime;
    return gcNetDateTime;
  }

  /// <summary>
  /// Each aza overload makes an unmanaged copy of clIn, passes it to a native setter and frees it
  /// right away. The setter must therefore copy the characters rather than keep the pointer. A null
  /// clIn gives a null pointer, because StringToHGlobalUni returns IntPtr.Zero for null.
  /// </summary>
  internal static unsafe void aza(CTString* clOut, string clIn)
  {
    char* pszPtr = (char*)Marshal.StringToHGlobalUni(clIn);
    buv(clOut, pszPtr);
    nint gcIntPtr = new IntPtr(pszPtr);
    Marshal.FreeHGlobal(gcIntPtr);
  }

  /// <summary>
  /// ANSI variant. StringToHGlobalAnsi replaces characters that the current ANSI code page cannot
  /// represent, so text read back may differ from clIn.
  /// </summary>
  internal static unsafe void aza(CAnsiString* clOut, string clIn)
  {
    sbyte* pszAnsiStr = (sbyte*)Marshal.StringToHGlobalAnsi(clIn);
    buc(clOut, pszAnsiStr);
    nint gcIntPtrAnsi = new IntPtr(pszAnsiStr);
    Marshal.FreeHGlobal(gcIntPtrAnsi);
  }

  /// <summary>
  /// Same copy, set and free sequence for a CWideString, using buf as the setter.
  /// </summary>
  internal static unsafe void aza(CWideString* clOut, string clIn)
  {
    char* pszPtr = (char*)Marshal.StringToHGlobalUni(clIn);
    buf(clOut, pszPtr);
    nint gcIntPtr = new IntPtr(pszPtr);
    Marshal.FreeHGlobal(gcIntPtr);
  }

  /// <summary>
  /// Reads a NUL-terminated ANSI string. PtrToStringAnsi returns null for a null pointer, so
  /// callers get null rather than an empty string.
  /// </summary>
  internal static unsafe string azb(sbyte* pszIn)
  {
    string gcszOut = null;
    nint gcIntPtr = new IntPtr(pszIn);
    gcszOut = Marshal.PtrToStringAnsi(gcIntPtr);
    return gcszOut;
  }

  /// <summary>
  /// UTF-16 counterpart: reads up to the first NUL character, and gives null for a null pointer.
  /// </summary>
  internal static unsafe string azb(char* pszIn)
  {
    string gcszOut = null;
    nint gcIntPtr = new IntPtr(pszIn);
    gcszOut = Marshal.PtrToStringUni(gcIntPtr);
    return gcszOut;
  }

  /// <summary>
  /// Advances a multi-dimensional position by one step, like an odometer, keeping a .NET index and
  /// a 1-based native index in step. Example with 2 dimensions, start {0,0}, stop {1,2}, .NET
  /// position {1,0} and native position {2,1}: dimension 0 goes to 2, which is past 1, so it resets
  /// to 0 and its native index to 1. Dimension 1 then goes to 1, which is within range. The result
  /// is .NET {0,1}, native {1,2}, and the method returns 1.
  /// </summary>
  internal static unsafe int azd(int nDimNbr, int* tabDimPosWL, int[] gctabDimPosNet, int* tabDimStart, int* tabDimStop)
  {
    int nRetour = 0;
    // The loop stops as soon as one dimension advances without overflowing, which sets nRetour to
    // 1. Dimension 0 therefore changes fastest, and higher dimensions move only on carry.
    for (int nDimIndex = 0; nDimIndex < nDimNbr && nRetour == 0; nDimIndex++)
    {
      gctabDimPosNet[nDimIndex] = gctabDimPosNet[nDimIndex] + 1;
      tabDimPosWL[nDimIndex] = tabDimPosWL[nDimIndex] + 1;
      // On overflow, the .NET index goes back to its start bound, the native index goes back to 1,
      // and the loop carries into the next dimension. If every dimension overflows, the result
      // stays 0, which marks the end of the walk.
      if (gctabDimPosNet[nDimIndex] > tabDimStop[nDimIndex])
      {
        gctabDimPosNet[nDimIndex] = tabDimStart[nDimIndex];
        tabDimPosWL[nDimIndex] = 1;
      }
      else
      {
        nRetour = 1;
      }
    }
    return nRetour;
  }

  /// <summary>
  /// Maps a native type code to the .NET type used to match arguments. Several codes share one
  /// type: 4 and 14 give uint, 10 and 13 give decimal, 17 and 81 give char, and seven codes give
  /// string. Any code not listed falls back to object, as do 72 and 4168, which are listed
  /// explicitly.
  /// </summary>
  internal static System.Type azg(ushort eType)
  {
    System.Type gcType;
    switch (eType)
    {
      case 0:
        gcType = typeof(object);
        break;
      case 1:
        gcType = typeof(bool);
        break;
      case 2:
        gcType = typeof(byte);
        break;
      case 3:
        gcType = typeof(ushort);
        break;
      case 4:
      case 14:
        gcType = typeof(uint);
        break;
      case 5:
        gcType = typeof(ulong);
        break;
      case 6:
        gcType = typeof(sbyte);
        break;
      case 7:
        gcType = typeof(short);
        break;
      case 8:
        gcType = typeof(int);
        break;
      case 9:
        gcType = typeof(long);
        break;
      case 10:
      case 13:
        gcType = typeof(decimal);
        break;
      case 11:
        gcType = typeof(float);
        break;
      case 12:
        gcType = typeof(double);
        break;
      case 15:
        gcType = typeof(IntPtr);
        break;
      case 17:
      case 81:
        gcType = typeof(char);
        break;
      case 16:
      case 18:
      case 19:
      case 21:
      case 22:
      case 23:
      case 110:
        gcType = typeof(string);
        break;
      case 24:
      case 25:
      case 26:
      case 128:
      case 129:
        gcType = typeof(DateTime);
        break;
      case 27:
        gcType = typeof(TimeSpan);
        break;
      case 72:
      case 4168:
        gcType = typeof(object);
        break;
      default:
        gcType = typeof(object);
        break;
    }
    return gcType;
  }

  /// <summary>
  /// Gets the runtime type once (null when pObject is null) and passes it, with the other
  /// arguments, to the six-argument overload. That overload's type code is returned unchanged.
  /// </summary>
  internal static unsafe ushort azh(object pObject, IVMExterne* piVM, CXError* pclError, void* pVal, int* pbSpecial)
  {
    System.Type tTypeObject;
    tTypeObject = null;
    if (pObject != null)
      tTypeObject = pObject.GetType();
    ushort nEType = azh(pObject, tTypeObject, piVM, pclError, pVal, pbSpecial);
    return nEType;
  }

  /// <summary>
  /// Returns the object as an Array, or null when it is null or not an array. The cast makes no
  /// copy.
  /// </summary>
  internal static System.Array azl(object pNetObject)
  {
    System.Array pBaseArray = null;
    pBaseArray = pNetObject as Array;
    return pBaseArray;
  }

  /// <summary>
  /// A GCRoot wrapper is a native slot whose first four bytes hold a GCHandle value. This one
  /// allocates a Normal handle to gcType and stores it, which keeps the Type alive until azo frees
  /// it. The handle value is narrowed to int when stored.
  /// </summary>
  internal static unsafe GCRootType* azn(GCRootType* t, Type gcType)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(gcType);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void azo(GCRootType* t)
  {
    // Frees the handle, then writes 0 into the slot, so nothing still refers to the freed handle.
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  /// <summary>
  /// Same as azn for a MethodInfo array. The handle is created already pointing at the array.
  /// </summary>
  internal static unsafe GCRootMethodInfoArray* azp(GCRootMethodInfoArray* t, MethodInfo[] gcTabMethodInfo)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(gcTabMethodInfo);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void azq(GCRootMethodInfoArray* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  /// <summary>
  /// Returns the current Target of the handle in the slot. The slot must hold a live handle:
  /// converting 0 to a GCHandle and reading Target throws InvalidOperationException.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe object azr(GCRootObject* t)
  {
    object gcTarget;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcTarget = gcHandle.Target;
    return gcTarget;
  }

  /// <summary>
  /// Event handler that tears down the global CAccesVM. It reads gpclAccesVM once, destroys it
  /// through beh with flag 1, which also deletes it, and then clears the global. A second event
  /// then finds null and does nothing.
  /// </summary>
  internal static unsafe void beg(object sender, EventArgs e)
  {
    CAccesVM* pAccesVM = gpclAccesVM;
    if (pAccesVM != null)
      beh(pAccesVM, 1u);
    gpclAccesVM = null;
  }

  /// <summary>
  /// Destroy helper. bxo runs on the object first, then bit 0 of uFlags decides whether delete
  /// frees the memory too. The pointer is returned either way, and must not be used once it has
  /// been deleted.
  /// </summary>
  internal static unsafe void* beh(CAccesVM* t, uint uFlags)
  {
    bxo(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  /// <summary>
  /// Runs bvt on the string, which is reinterpreted as a CWideString.
  /// </summary>
  internal static unsafe void bei(WLangage.Runtime.CNetString* t)
  {
    bvt((CWideString*)t);
  }

  /// <summary>
  /// A null pointer is ignored. Otherwise bek runs with flag 1, so the wrapper is both cleaned up
  /// and deleted.
  /// </summary>
  internal static unsafe void bej(CDotNetAssembly* t)
  {
    if (t != null)
      bek(t, 1u);
  }

  /// <summary>
  /// ben cleans up the assembly wrapper, and bit 0 of uFlags adds the delete, as in beh.
  /// </summary>
  internal static unsafe void* bek(CDotNetAssembly* t, uint uFlags)
  {
    ben(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  /// <summary>
  /// CDotNetAssembly layout used here: an Assembly handle at +4 and cached strings at +12 (full
  /// name), +16 (runtime version) and +20 (location). Each getter fills its cache from the Assembly
  /// only when bvm returns nonzero for it, then returns the cached buffer through bwa, so repeated
  /// calls reuse one native string.
  /// </summary>
  internal static unsafe char* beo(CDotNetAssembly* t)
  {
    string gcszLocation;
    Assembly gcAssembly = null;
    gcszLocation = null;
    if (bvm((CTString*)((nint)t + 20)) != 0)
    {
      gcAssembly = bfe((GCRootAssembly*)((nint)t + 4));
      gcszLocation = gcAssembly.Location;
      aza((CTString*)((nint)t + 20), gcszLocation);
    }
    char* pszLocation = bwa((CTString*)((nint)t + 20));
    return pszLocation;
  }

  /// <summary>
  /// Caches the full display name in the form 'Name, Version=…, Culture=…, PublicKeyToken=…', under
  /// the same bvm rule as the other cached strings, at +12.
  /// </summary>
  internal static unsafe char* bep(CDotNetAssembly* t)
  {
    string gcszFullName;
    Assembly gcAssembly = null;
    gcszFullName = null;
    if (bvm((CTString*)((nint)t + 12)) != 0)
    {
      gcAssembly = bfe((GCRootAssembly*)((nint)t + 4));
      gcszFullName = gcAssembly.FullName;
      aza((CTString*)((nint)t + 12), gcszFullName);
    }
    char* pszFullName = bwa((CTString*)((nint)t + 12));
    return pszFullName;
  }

  /// <summary>
  /// ImageRuntimeVersion is the runtime version recorded in the assembly's metadata, not the
  /// version of the runtime currently running. It is cached at +16.
  /// </summary>
  internal static unsafe char* beq(CDotNetAssembly* t)
  {
    Assembly gcAssembly = null;
    if (bvm((CTString*)((nint)t + 16)) != 0)
    {
      gcAssembly = bfe((GCRootAssembly*)((nint)t + 4));
      aza((CTString*)((nint)t + 16), gcAssembly.ImageRuntimeVersion);
    }
    char* pszRuntimeVersion = bwa((CTString*)((nint)t + 16));
    return pszRuntimeVersion;
  }

  /// <summary>
  /// Returns false for every assembly; t is never read.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ber(CDotNetAssembly* t)
  {
    bool bResult = false;
    return bResult;
  }

  /// <summary>
  /// Looks a type up by name in the held assembly. Assembly.GetType(string) returns null rather
  /// than throwing when nothing matches. The name must be namespace-qualified, with '+' separating
  /// nested types.
  /// </summary>
  internal static unsafe Type bev(CDotNetAssembly* t, char* pszTypeName)
  {
    string gcTypeName = new string(pszTypeName);
    Assembly gcAssembly = bff((GCRootAssembly*)((nint)t + 4));
    Type gcType = gcAssembly.GetType(gcTypeName);
    return gcType;
  }

  /// <summary>
  /// Returns 1 when bev finds the type and 0 otherwise; the Type found is dropped.
  /// </summary>
  internal static unsafe int bey(CDotNetAssembly* t, char* pszTypeName)
  {
    int nResult;
    Type gcTypeTest = bev(t, pszTypeName);
    if ((object)gcTypeTest != null)
      nResult = 1;
    else
      nResult = 0;
    return nResult;
  }

  /// <summary>
  /// Allocates a Normal handle with a null target and stores it in the slot. bfd later sets the
  /// Assembly through Target, so the same handle is reused instead of reallocated.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootAssembly* bfb(GCRootAssembly* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  /// <summary>
  /// Frees the assembly handle and writes 0 into the slot.
  /// </summary>
  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void bfc(GCRootAssembly* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  /// <summary>
  /// Retargets the existing handle. bfb must have run first, because a 0 slot cannot be turned into
  /// a GCHandle.
  /// </summary>
  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootAssembly* bfd(GCRootAssembly* t, Assembly gcAssembly)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcAssembly;
    return t;
  }

  /// <summary>
  /// Reads the held Assembly. bfe and bff have the same body; the lazy getters use bfe and bev uses
  /// bff.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe Assembly bfe(GCRootAssembly* t)
  {
    Assembly gcAssemblyLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcAssemblyLocal = (Assembly)gcHandle.Target;
    return gcAssemblyLocal;
  }

  [SecuritySafeCritical]
  internal static unsafe Assembly bff(GCRootAssembly* t)
  {
    Assembly gcAssemblyLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcAssemblyLocal = (Assembly)gcHandle.Target;
    return gcAssemblyLocal;
  }

  /// <summary>
  /// Allocates a handle that points straight at the Module array, unlike bfb, which starts from
  /// null.
  /// </summary>
  internal static unsafe GCRootModuleArray* bfg(GCRootModuleArray* t, Module[] gcTabModule)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(gcTabModule);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void bfh(GCRootModuleArray* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  /// <summary>
  /// bfi retargets the handle created by bfg, and bfj and bfk, which share one body, read the array
  /// back.
  /// </summary>
  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootModuleArray* bfi(GCRootModuleArray* t, Module[] gcTabModule)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcTabModule;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe Module[] bfj(GCRootModuleArray* t)
  {
    Module[] gcTabModuleLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcTabModuleLocal = (Module[])gcHandle.Target;
    return gcTabModuleLocal;
  }

  [SecuritySafeCritical]
  internal static unsafe Module[] bfk(GCRootModuleArray* t)
  {
    Module[] gcTabModuleLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcTabModuleLocal = (Module[])gcHandle.Target;
    return gcTabModuleLocal;
  }

  /// <summary>
  /// A null constructor pointer is ignored. Otherwise bfm runs with flag 1: clean up, then delete.
  /// </summary>
  internal static unsafe void bfl(CDotNetConstructor* t)
  {
    if (t != null)
      bfm(t, 1u);
  }

  /// <summary>
  /// bfp cleans up the constructor wrapper; bit 0 of uFlags adds the delete.
  /// </summary>
  internal static unsafe void* bfm(CDotNetConstructor* t, uint uFlags)
  {
    bfp(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  /// <summary>
  /// Stores the key in the CTString at +8, then saves at +12 a pointer to the character after the
  /// first '('. Example: for key 'Ctor(Int32)' where bxy gives 4, the position of '(', the pointer
  /// is the buffer plus (4+1)*2 bytes, which points at 'Int32)'. The pointer refers into the
  /// CTString's own buffer, so it holds only while that buffer stays unchanged.
  /// </summary>
  internal static unsafe void bfq(CDotNetConstructor* t, char* pszKey)
  {
    bxx((CTString*)((nint)t + 8), pszKey);
    int nPosition = bxy((CTString*)((nint)t + 8), '(');
    *(int*)((nint)t + 12) = (int)((nint)bwb((CTString*)((nint)t + 8)) + (nPosition + 1) * 2);
  }

  /// <summary>
  /// Number of declared parameters of the ConstructorInfo held at +4. GetParameters builds a new
  /// array on each call.
  /// </summary>
  internal static unsafe int bfr(CDotNetConstructor* t)
  {
    int nResult = bgb((GCRootConstructorInfo*)((nint)t + 4)).GetParameters().Length;
    return nResult;
  }

  /// <summary>
  /// This method and the four after it each report one ConstructorInfo flag as 1 or 0, reading the
  /// handle at +4 on every call.
  /// </summary>
  internal static unsafe int bft(CDotNetConstructor* t)
  {
    int nResult = bgb((GCRootConstructorInfo*)((nint)t + 4)).IsVirtual ? 1 : 0;
    return nResult;
  }

  internal static unsafe int bfu(CDotNetConstructor* t)
  {
    int nResult = bgb((GCRootConstructorInfo*)((nint)t + 4)).IsStatic ? 1 : 0;
    return nResult;
  }

  internal static unsafe int bfv(CDotNetConstructor* t)
  {
    int nResult = bgb((GCRootConstructorInfo*)((nint)t + 4)).IsPrivate ? 1 : 0;
    return nResult;
  }

  internal static unsafe int bfw(CDotNetConstructor* t)
  {
    int nResult = bgb((GCRootConstructorInfo*)((nint)t + 4)).IsPublic ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// IsConstructor is true for every ConstructorInfo, static constructors included, so this returns
  /// 1 for any constructor held here.
  /// </summary>
  internal static unsafe int bfx(CDotNetConstructor* t)
  {
    int nResult = bgb((GCRootConstructorInfo*)((nint)t + 4)).IsConstructor ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// Allocates the constructor handle with a null target. bga sets the ConstructorInfo later, and
  /// bfz frees the handle.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootConstructorInfo* bfy(GCRootConstructorInfo* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void bfz(GCRootConstructorInfo* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootConstructorInfo* bga(GCRootConstructorInfo* t, ConstructorInfo gcConstructorInfo)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcConstructorInfo;
    return t;
  }

  /// <summary>
  /// Reads the held ConstructorInfo; brm has the same body, and bpg uses it.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe ConstructorInfo bgb(GCRootConstructorInfo* t)
  {
    ConstructorInfo gcConstructorInfoLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcConstructorInfoLocal = (ConstructorInfo)gcHandle.Target;
    return gcConstructorInfoLocal;
  }

  /// <summary>
  /// bgc, bgd and bge return the fixed numbers 5, 3 and 20 without reading t.
  /// </summary>
  internal static unsafe uint bgc(CDotNetExecution* t)
  {
    uint nResult = 5u;
    return nResult;
  }

  internal static unsafe uint bgd(CDotNetExecution* t)
  {
    uint nResult = 3u;
    return nResult;
  }

  internal static unsafe int bge(CDotNetExecution* t)
  {
    int nResult = 20;
    return nResult;
  }

  /// <summary>
  /// Passes the same pointer, viewed as IStdVersion, to bgh, which only returns it. t comes back
  /// unchanged.
  /// </summary>
  internal static unsafe IDotNetExecution* bgg(IDotNetExecution* t)
  {
    bgh((IStdVersion*)t);
    return t;
  }

  internal static unsafe IStdVersion* bgh(IStdVersion* t)
  {
    return t;
  }

  /// <summary>
  /// The execution object passes comparisons and operations to bjb, bje, bjf, bjg, bjh and bji. It
  /// treats the interface pointers as CDotNetInstance pointers and never reads t.
  /// </summary>
  internal static unsafe int bgr(CDotNetExecution* t, IDotNetInstance* piObj1, IDotNetInstance* piObj2)
  {
    int nResult = bjb((CDotNetInstance*)piObj1, (CDotNetInstance*)piObj2);
    return nResult;
  }

  internal static unsafe IDotNetInstance* bgs(CDotNetExecution* t, IDotNetInstance* piObj1, IDotNetInstance* piObj2, STOperationDotNet* pstOperation)
  {
    CDotNetInstance* gcRes = bje((CDotNetInstance*)piObj1, (CDotNetInstance*)piObj2, pstOperation);
    return (IDotNetInstance*)gcRes;
  }

  internal static unsafe IDotNetInstance* bgt(CDotNetExecution* t, IDotNetInstance* piObj1, IDotNetInstance* piObj2, STOperationDotNet* pstOperation)
  {
    CDotNetInstance* gcRes = bjf((CDotNetInstance*)piObj1, (CDotNetInstance*)piObj2, pstOperation);
    return (IDotNetInstance*)gcRes;
  }

  internal static unsafe IDotNetInstance* bgu(CDotNetExecution* t, IDotNetInstance* piObj1, IDotNetInstance* piObj2, STOperationDotNet* pstOperation)
  {
    CDotNetInstance* gcRes = bjg((CDotNetInstance*)piObj1, (CDotNetInstance*)piObj2, pstOperation);
    return (IDotNetInstance*)gcRes;
  }

  internal static unsafe IDotNetInstance* bgv(CDotNetExecution* t, IDotNetInstance* piObj, STOperationDotNet* pstOperation)
  {
    CDotNetInstance* gcRes = bjh((CDotNetInstance*)piObj, pstOperation);
    return (IDotNetInstance*)gcRes;
  }

  internal static unsafe int bgw(CDotNetExecution* t, IDotNetInstance* piObjet, int* nValeur, STOperationDotNet* pstOperation)
  {
    int nResult = bji((CDotNetInstance*)piObjet, nValeur, pstOperation);
    return nResult;
  }

  /// <summary>
  /// Converts an instance's managed object into a native stack level and records the resulting type
  /// code in that level.
  /// </summary>
  internal static unsafe int bgy(CDotNetExecution* t, IDotNetInstance* piObjet, CSLevel* pclPile, STOperationDotNet* pstOperation)
  {
    ushort nType;
    CDotNetInstance* pInstance = (CDotNetInstance*)piObjet;
    // STOperationDotNet holds the IVMExterne pointer at +4 and the CXError pointer at +8. The
    // level itself receives the converted value at its start, and the int at its +28 receives the
    // special flag.
    nType = azh(aym(pInstance), (IVMExterne*)*(int*)((nint)pstOperation + 4), (CXError*)*(int*)((nint)pstOperation + 8), pclPile, (int*)((nint)pclPile + 28));
    // The type code goes into the level's CTypeCommun at +20, so anything reading the level gets
    // both the value and its code.
    btu((CTypeCommun*)((nint)pclPile + 20), nType);
    int nResult;
    // Code 72 gives 0; every other code gives 1.
    if (nType == 72)
      nResult = 0;
    else
      nResult = 1;
    return nResult;
  }

  /// <summary>
  /// A null pointer is ignored. Otherwise bha destroys and deletes the field wrapper.
  /// </summary>
  internal static unsafe void bgz(CDotNetField* t)
  {
    if (t != null)
      bha(t, 1u);
  }

  /// <summary>
  /// bhd cleans up the field wrapper; bit 0 of uFlags adds the delete.
  /// </summary>
  internal static unsafe void* bha(CDotNetField* t, uint uFlags)
  {
    bhd(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  /// <summary>
  /// CDotNetField holds its FieldInfo handle at +4 and caches the name at +8, the field type name
  /// at +12 and the type full name at +16. Unlike aza, these getters fill the cache through caq and
  /// free the temporary copy right after, so caq must copy the text.
  /// </summary>
  internal static unsafe char* bhe(CDotNetField* t)
  {
    char* pszFieldName;
    if (bvm((CTString*)((nint)t + 8)) != 0)
    {
      pszFieldName = (char*)Marshal.StringToHGlobalUni(bho((GCRootFieldInfo*)((nint)t + 4)).Name);
      caq((CTString*)((nint)t + 8), pszFieldName);
      nint gcIntPtr = new IntPtr(pszFieldName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 8));
    return pszResult;
  }

  /// <summary>
  /// Type.Name is the short name without its namespace, for example Int32 for System.Int32.
  /// </summary>
  internal static unsafe char* bhf(CDotNetField* t)
  {
    char* pszType;
    if (bvm((CTString*)((nint)t + 12)) != 0)
    {
      pszType = (char*)Marshal.StringToHGlobalUni(bho((GCRootFieldInfo*)((nint)t + 4)).FieldType.Name);
      caq((CTString*)((nint)t + 12), pszType);
      nint gcIntPtr = new IntPtr(pszType);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 12));
    return pszResult;
  }

  /// <summary>
  /// FullName includes the namespace. It is null for generic type parameters, and
  /// StringToHGlobalUni then gives caq a null pointer.
  /// </summary>
  internal static unsafe char* bhg(CDotNetField* t)
  {
    char* pszTypeFullName;
    if (bvm((CTString*)((nint)t + 16)) != 0)
    {
      pszTypeFullName = (char*)Marshal.StringToHGlobalUni(bho((GCRootFieldInfo*)((nint)t + 4)).FieldType.FullName);
      caq((CTString*)((nint)t + 16), pszTypeFullName);
      nint gcIntPtr = new IntPtr(pszTypeFullName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 16));
    return pszResult;
  }

  /// <summary>
  /// This method and the two after it report one FieldInfo flag each as 1 or 0, with no caching.
  /// </summary>
  internal static unsafe int bhi(CDotNetField* t)
  {
    int nResult = bho((GCRootFieldInfo*)((nint)t + 4)).IsStatic ? 1 : 0;
    return nResult;
  }

  internal static unsafe int bhj(CDotNetField* t)
  {
    int nResult = bho((GCRootFieldInfo*)((nint)t + 4)).IsPrivate ? 1 : 0;
    return nResult;
  }

  internal static unsafe int bhk(CDotNetField* t)
  {
    int nResult = bho((GCRootFieldInfo*)((nint)t + 4)).IsPublic ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// Allocates the field handle with a null target. bhn sets the FieldInfo, bho reads it and bhm
  /// frees it.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootFieldInfo* bhl(GCRootFieldInfo* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void bhm(GCRootFieldInfo* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootFieldInfo* bhn(GCRootFieldInfo* t, FieldInfo gcField)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcField;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe FieldInfo bho(GCRootFieldInfo* t)
  {
    FieldInfo gcFieldLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcFieldLocal = (FieldInfo)gcHandle.Target;
    return gcFieldLocal;
  }

  /// <summary>
  /// Reads the assembly info's first member as a CTString and returns its buffer through bwa.
  /// </summary>
  internal static unsafe char* bhq(CDotNetFinder.CAssemblyInfo* t)
  {
    char* pszResult = bwa((CTString*)t);
    return pszResult;
  }

  /// <summary>
  /// Entry count of the buffer array that starts 4 bytes into the finder, as reported by byp.
  /// </summary>
  internal static unsafe int bhr(CDotNetFinder* t)
  {
    int nResult = byp((CTableauDeBuffer*)((nint)t + 4));
    return nResult;
  }

  /// <summary>
  /// bhs, bht and bhu each fetch the entry pointer stored at nIndex in the array at +4 and read
  /// from that entry. nIndex is passed on unchanged.
  /// </summary>
  internal static unsafe char* bhs(CDotNetFinder* t, int nIndex)
  {
    char* pszResult = bhq(*byk((p*)((nint)t + 4), nIndex));
    return pszResult;
  }

  internal static unsafe char* bht(CDotNetFinder* t, int nIndex)
  {
    char* pszResult = bhz(*byk((p*)((nint)t + 4), nIndex));
    return pszResult;
  }

  internal static unsafe int bhu(CDotNetFinder* t, int nIndex, int nVer)
  {
    int nResult = bia(*byk((p*)((nint)t + 4), nIndex), nVer);
    return nResult;
  }

  internal static unsafe void bhv(o* t)
  {
    bhw((p*)t);
  }

  internal static unsafe void bhw(p* t)
  {
    byo((CTableauDeBuffer*)t);
  }

  /// <summary>
  /// bhy runs on the entry before the CTString at +4 is read. bia also runs it before reading a
  /// version slot.
  /// </summary>
  internal static unsafe char* bhz(CDotNetFinder.CAssemblyInfo* t)
  {
    bhy(t);
    char* pszResult = bwa((CTString*)((nint)t + 4));
    return pszResult;
  }

  /// <summary>
  /// Version parts are ints starting at +8, 4 bytes apart: nVer 0 reads +8 and nVer 3 reads +20.
  /// </summary>
  internal static unsafe int bia(CDotNetFinder.CAssemblyInfo* t, int nVer)
  {
    bhy(t);
    int nResult = *(int*)((nint)t + 8 + nVer * 4);
    return nResult;
  }

  /// <summary>
  /// Destroys and deletes each non-null entry, then runs byn on the array. byp is called again on
  /// every pass, so the bound is whatever the array reports at that moment.
  /// </summary>
  internal static unsafe void bid(CDotNetFinder* t)
  {
    for (int nA = 0; nA < byp((CTableauDeBuffer*)((nint)t + 4)); nA++)
    {
      CDotNetFinder.CAssemblyInfo* pAssemblyInfo = *byk((p*)((nint)t + 4), nA);
      if (pAssemblyInfo != null)
        bie(pAssemblyInfo, 1u);
    }
    byn((CTableauDeBuffer*)((nint)t + 4));
  }

  /// <summary>
  /// bhp cleans up the entry; bit 0 of uFlags adds the delete.
  /// </summary>
  internal static unsafe void* bie(CDotNetFinder.CAssemblyInfo* t, uint uFlags)
  {
    bhp(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  /// <summary>
  /// Runs bwe on the format string, viewed as its CTString base.
  /// </summary>
  internal static unsafe void big(CTStringFormat* t)
  {
    bwe((CTString*)t);
  }

  /// <summary>
  /// Converts the directory through azb and runs bii with false and true as its last two arguments.
  /// Returns 1 whatever bii did.
  /// </summary>
  internal static unsafe int bih(CDotNetFinder* t, char* pszDir)
  {
    string gcDir = null;
    gcDir = azb(pszDir);
    bii(t, gcDir, false, true);
    int nResult = 1;
    return nResult;
  }

  /// <summary>
  /// Sets the Target of the handle at +12 to null, which lets the object be collected while the
  /// handle stays allocated for reuse. Always returns 1.
  /// </summary>
  internal static unsafe int biz(CDotNetInstance* t, STOperationDotNet* pstOperation)
  {
    bjl((GCRootObject*)((nint)t + 12), null);
    int nResult = 1;
    return nResult;
  }

  /// <summary>
  /// Runs byq on the member 4 bytes in, then returns the same object as its interface pointer.
  /// </summary>
  internal static unsafe IDotNetInstance* bja(CDotNetInstance* t)
  {
    byq((CAddRefReleaseNoCheck*)((nint)t + 4));
    return (IDotNetInstance*)t;
  }

  /// <summary>
  /// Allocates the object handle with a null target. bjl sets the object, azr reads it and bjk
  /// frees it.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootObject* bjj(GCRootObject* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void bjk(GCRootObject* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootObject* bjl(GCRootObject* t, object gcObjet)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcObjet;
    return t;
  }

  /// <summary>
  /// Returns the string at +24 through bwb rather than the bwa that the other assembly getters use.
  /// </summary>
  internal static unsafe char* bjn(CDotNetAssembly* t)
  {
    char* pszResult = bwb((CTString*)((nint)t + 24));
    return pszResult;
  }

  /// <summary>
  /// Returns the Type held by the handle at +12 of CDotNetType, using the full object pointer with
  /// no - 8 adjustment.
  /// </summary>
  internal static unsafe Type bjo(CDotNetType* t)
  {
    Type gcType = bkm((GCRootType*)((nint)t + 12));
    return gcType;
  }

  /// <summary>
  /// Tears the loader down in two passes. First every non-null name entry in the array at +32 is
  /// destroyed and deleted through bjq, and byn runs on that array. Then every non-null
  /// CDotNetAssembly in the array at +4 goes through bek with delete, and byn runs on that array.
  /// Each count is read once, before its loop.
  /// </summary>
  internal static unsafe void bjp(CDotNetLoader* t)
  {
    int nNbNames = byp((CTableauDeBuffer*)((nint)t + 32));
    for (int nI = 0; nI < nNbNames; nI++)
    {
      CDotNetLoader.STNomAssemblage* pNomAssemblage = *bza((u*)((nint)t + 32), nI);
      if (pNomAssemblage != null)
        bjq(pNomAssemblage, 1u);
    }
    byn((CTableauDeBuffer*)((nint)t + 32));
    int nNbAssemblies = byp((CTableauDeBuffer*)((nint)t + 4));
    for (int nA = 0; nA < nNbAssemblies; nA++)
    {
      CDotNetAssembly* pDotNetAssembly = *byy((s*)((nint)t + 4), nA);
      if (pDotNetAssembly != null)
        bek(pDotNetAssembly, 1u);
    }
    byn((CTableauDeBuffer*)((nint)t + 4));
  }

  /// <summary>
  /// bjr cleans up the name entry; bit 0 of uFlags adds the delete.
  /// </summary>
  internal static unsafe void* bjq(CDotNetLoader.STNomAssemblage* t, uint uFlags)
  {
    bjr(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  internal static unsafe void bjr(CDotNetLoader.STNomAssemblage* t)
  {
    bwe((CTString*)t);
  }

  /// <summary>
  /// bjt, bjv and bjx first run bzj on the caller's error object, then call bju, bjw or bjy and
  /// return the result cast to its interface; a null result stays null.
  /// </summary>
  internal static unsafe IDotNetAssembly* bjt(CDotNetLoader* t, char* pszFileName, CXError* pclErreur)
  {
    bzj(pclErreur);
    CDotNetAssembly* pDotNetAssembly = bju(t, pszFileName, pclErreur);
    return (IDotNetAssembly*)pDotNetAssembly;
  }

  internal static unsafe IDotNetAssembly* bjv(CDotNetLoader* t, char* pszFileName, CXError* pclErreur)
  {
    bzj(pclErreur);
    CDotNetAssembly* pDotNetAssembly = bjw(t, pszFileName, pclErreur);
    return (IDotNetAssembly*)pDotNetAssembly;
  }

  internal static unsafe IDotNetAssembly* bjx(CDotNetLoader* t, char* pszFileName, CXError* pclErreur)
  {
    bzj(pclErreur);
    CDotNetAssembly* pDotNetAssembly = bjy(t, pszFileName, pclErreur);
    return (IDotNetAssembly*)pDotNetAssembly;
  }

  /// <summary>
  /// Runs bvz on the embedded string and returns t.
  /// </summary>
  internal static unsafe CDotNetLoader.STNomAssemblage* bkb(CDotNetLoader.STNomAssemblage* t)
  {
    bvz((CTString*)t);
    return t;
  }

  /// <summary>
  /// Returns 0 without reading its arguments.
  /// </summary>
  internal static unsafe int bkd(CDotNetLoader* t, char* pszFullPath)
  {
    int nResult = 0;
    return nResult;
  }

  /// <summary>
  /// Returns null without reading its arguments.
  /// </summary>
  internal static unsafe IDotNetAssembly* bkf(CDotNetLoader* t, char* pszFileName)
  {
    IDotNetAssembly* piResult = null;
    return piResult;
  }

  /// <summary>
  /// Reads the held Type; brj has the same body and is what the CDotNetType getters use.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe Type bkm(GCRootType* t)
  {
    Type gcType;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcType = (Type)gcHandle.Target;
    return gcType;
  }

  /// <summary>
  /// Allocates a handle that points straight at the Type array. bko frees it and bkp reads it back.
  /// </summary>
  internal static unsafe GCRootTypeArray* bkn(GCRootTypeArray* t, Type[] gcTabType)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(gcTabType);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void bko(GCRootTypeArray* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [SecuritySafeCritical]
  internal static unsafe Type[] bkp(GCRootTypeArray* t)
  {
    Type[] gcTabType;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcTabType = (Type[])gcHandle.Target;
    return gcTabType;
  }

  /// <summary>
  /// bks gives the number of assemblies in the array at +4, and bkt returns the entry at nIndex as
  /// an interface pointer.
  /// </summary>
  internal static unsafe int bks(CDotNetLoader* t)
  {
    int nResult = byp((CTableauDeBuffer*)((nint)t + 4));
    return nResult;
  }

  internal static unsafe IDotNetAssembly* bkt(CDotNetLoader* t, int nIndex)
  {
    IDotNetAssembly* piResult = (IDotNetAssembly*)*byy((s*)((nint)t + 4), nIndex);
    return piResult;
  }

  /// <summary>
  /// bku, bkv, bkw and bkx, like bhv and bhw, pass their pointer on reinterpreted; each chain ends
  /// with byo on a CTableauDeBuffer.
  /// </summary>
  internal static unsafe void bku(q* t)
  {
    bkw((s*)t);
  }

  internal static unsafe void bkv(r* t)
  {
    bkx((u*)t);
  }

  internal static unsafe void bkw(s* t)
  {
    byo((CTableauDeBuffer*)t);
  }

  internal static unsafe void bkx(u* t)
  {
    byo((CTableauDeBuffer*)t);
  }

  /// <summary>
  /// Returns the method key that blg stored at +20; bkz returns the constructor key that bfq stored
  /// at +8.
  /// </summary>
  internal static unsafe char* bky(CDotNetMethod* t)
  {
    char* pszResult = bwa((CTString*)((nint)t + 20));
    return pszResult;
  }

  internal static unsafe char* bkz(CDotNetConstructor* t)
  {
    char* pszResult = bwa((CTString*)((nint)t + 8));
    return pszResult;
  }

  /// <summary>
  /// A null pointer is ignored. Otherwise blb destroys and deletes the method wrapper.
  /// </summary>
  internal static unsafe void bla(CDotNetMethod* t)
  {
    if (t != null)
      blb(t, 1u);
  }

  /// <summary>
  /// ble cleans up the method wrapper; bit 0 of uFlags adds the delete.
  /// </summary>
  internal static unsafe void* blb(CDotNetMethod* t, uint uFlags)
  {
    ble(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  /// <summary>
  /// Splits the key the same way as bfq, but for CDotNetMethod the key is at +20 and the pointer
  /// past '(' goes to +24.
  /// </summary>
  internal static unsafe void blg(CDotNetMethod* t, char* pszKey)
  {
    bxx((CTString*)((nint)t + 20), pszKey);
    int nPosition = bxy((CTString*)((nint)t + 20), '(');
    *(int*)((nint)t + 24) = (int)((nint)bwb((CTString*)((nint)t + 20)) + (nPosition + 1) * 2);
  }

  /// <summary>
  /// CDotNetMethod holds its MethodInfo handle at +4 and caches the name at +8, the return type
  /// name at +12 and the return type full name at +16. Each cache is filled once, when bvm returns
  /// nonzero for it.
  /// </summary>
  internal static unsafe char* blh(CDotNetMethod* t)
  {
    char* pszTypeName;
    if (bvm((CTString*)((nint)t + 8)) != 0)
    {
      pszTypeName = (char*)Marshal.StringToHGlobalUni(bmn((GCRootMethodInfo*)((nint)t + 4)).Name);
      caq((CTString*)((nint)t + 8), pszTypeName);
      nint gcIntPtr = new IntPtr(pszTypeName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 8));
    return pszResult;
  }

  /// <summary>
  /// For a method with no result, ReturnType is System.Void, so the cached name is Void.
  /// </summary>
  internal static unsafe char* bli(CDotNetMethod* t)
  {
    char* pszReturnTypeName;
    if (bvm((CTString*)((nint)t + 12)) != 0)
    {
      pszReturnTypeName = (char*)Marshal.StringToHGlobalUni(bmn((GCRootMethodInfo*)((nint)t + 4)).ReturnType.Name);
      caq((CTString*)((nint)t + 12), pszReturnTypeName);
      nint gcIntPtr = new IntPtr(pszReturnTypeName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 12));
    return pszResult;
  }

  internal static unsafe char* blj(CDotNetMethod* t)
  {
    char* pszReturnTypeFullName;
    if (bvm((CTString*)((nint)t + 16)) != 0)
    {
      pszReturnTypeFullName = (char*)Marshal.StringToHGlobalUni(bmn((GCRootMethodInfo*)((nint)t + 4)).ReturnType.FullName);
      caq((CTString*)((nint)t + 16), pszReturnTypeFullName);
      nint gcIntPtr = new IntPtr(pszReturnTypeFullName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 16));
    return pszResult;
  }

  /// <summary>
  /// Number of declared parameters of the held MethodInfo.
  /// </summary>
  internal static unsafe int blk(CDotNetMethod* t)
  {
    int nResult = bmn((GCRootMethodInfo*)((nint)t + 4)).GetParameters().Length;
    return nResult;
  }

  internal static unsafe int bln(CDotNetMethod* t)
  {
    int nResult = bmn((GCRootMethodInfo*)((nint)t + 4)).IsVirtual ? 1 : 0;
    return nResult;
  }

  internal static unsafe int blo(CDotNetMethod* t)
  {
    int nResult = bmn((GCRootMethodInfo*)((nint)t + 4)).IsStatic ? 1 : 0;
    return nResult;
  }

  internal static unsafe int blp(CDotNetMethod* t)
  {
    int nResult = bmn((GCRootMethodInfo*)((nint)t + 4)).IsPrivate ? 1 : 0;
    return nResult;
  }

  internal static unsafe int blq(CDotNetMethod* t)
  {
    int nResult = bmn((GCRootMethodInfo*)((nint)t + 4)).IsPublic ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// 1 for a generic method, whether open or closed.
  /// </summary>
  internal static unsafe int blr(CDotNetMethod* t)
  {
    int nResult = bmn((GCRootMethodInfo*)((nint)t + 4)).IsGenericMethod ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// Number of generic arguments, or 0 for a method that is not generic. For an open generic method
  /// these are its type parameters; for a closed one, the types supplied.
  /// </summary>
  internal static unsafe int bls(CDotNetMethod* t)
  {
    int nResult;
    if (bmn((GCRootMethodInfo*)((nint)t + 4)).IsGenericMethod)
      nResult = bmn((GCRootMethodInfo*)((nint)t + 4)).GetGenericArguments().Length;
    else
      nResult = 0;
    return nResult;
  }

  /// <summary>
  /// 1 when the method carries ExtensionAttribute, which the C# compiler puts on extension methods.
  /// </summary>
  internal static unsafe int blu(CDotNetMethod* t)
  {
    int nResult = bmn((GCRootMethodInfo*)((nint)t + 4)).IsDefined(typeof(ExtensionAttribute), true) ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// Invokes a method with arguments taken from the native stack and hands the outcome to bmi. The
  /// descriptive strings are used only for error reports.
  /// </summary>
  internal static unsafe int blv(char* pszTypeName, char* pszMethodName, char* pszParameters, MethodInfo gcMethod, object gcObj, CSLevel* pclPile, int nNbParamPile, int bValeurRetour, STOperationDotNet* pstOperation)
  {
    object[] gcArgumentsMethod = null;
    ParameterInfo[] gcParameters = null;
    object gcValueReturn = null;
    gcParameters = gcMethod.GetParameters();
    try
    {
      // brd converts the nNbParamPile levels ending at pclPile into objects typed after the
      // parameters. A null result when arguments were expected means a conversion failed, and 0 is
      // returned without invoking. An exception thrown while converting is reported the same way
      // as an invocation failure.
      gcArgumentsMethod = brd(pclPile, nNbParamPile, gcParameters, pstOperation);
      if (nNbParamPile > 0 && gcArgumentsMethod == null)
        return 0;
    }
    catch (Exception exceptionCaught)
    {
      // bmh receives the int at +8 of the operation, the exception and the three descriptive
      // strings. Both failure paths then return 0.
      bmh(*(int*)((nint)pstOperation + 8), exceptionCaught, pszTypeName, pszMethodName, pszParameters);
      return 0;
    }
    try
    {
      // Invoke wraps an exception thrown by the target in TargetInvocationException, so the
      // exception reported is that wrapper, with the real one as its InnerException. For static
      // methods gcObj is ignored.
      gcValueReturn = gcMethod.Invoke(gcObj, gcArgumentsMethod);
    }
    catch (Exception exceptionCaught)
    {
      bmh(*(int*)((nint)pstOperation + 8), exceptionCaught, pszTypeName, pszMethodName, pszParameters);
      return 0;
    }
    // The argument array goes to bmi along with the return value. Invoke has already written ref
    // and out results back into that array.
    return bmi(pszTypeName, pszMethodName, pszParameters, pstOperation, pclPile, nNbParamPile, bValeurRetour, gcValueReturn, gcArgumentsMethod, gcParameters);
  }

  /// <summary>
  /// Methods taking CDotNetException* are given a pointer 8 bytes into the object. blx and bly step
  /// back to t - 8 before calling byq or bys.
  /// </summary>
  internal static unsafe void blx(CDotNetException* t)
  {
    byq((CAddRefReleaseNoCheck*)((nint)t - 8));
  }

  internal static unsafe void bly(CDotNetException* t)
  {
    bys((CAddRefReleaseNoCheck*)((nint)t - 8));
  }

  /// <summary>
  /// Adjusts to another base at t - 12 + 8, which is t - 4. Only when t is 12, so that t - 12 is 0,
  /// is null returned instead of 8; a null base therefore stays null.
  /// </summary>
  internal static unsafe void* blz(CDotNetException* t)
  {
    nint pInterface;
    if ((nint)t - 12 != 0)
      pInterface = (nint)t - 12 + 8;
    else
      pInterface = 0;
    return (void*)pInterface;
  }

  /// <summary>
  /// The exception handle is at t - 8 + 16. If the exception has an inner exception, as a
  /// TargetInvocationException from Invoke does, that inner one is wrapped through bmg; otherwise
  /// the exception itself is.
  /// </summary>
  internal static unsafe IDotNetInstance* bma(CDotNetException* t)
  {
    Exception gcInnerException;
    if (bms((GCRootException*)((nint)t - 8 + 16)).InnerException != null)
      gcInnerException = bms((GCRootException*)((nint)t - 8 + 16)).InnerException;
    else
      gcInnerException = bmr((GCRootException*)((nint)t - 8 + 16));
    IDotNetInstance* piResult = bmg(gcInnerException);
    return piResult;
  }

  /// <summary>
  /// Always wraps the outer exception itself, even when it has an inner one.
  /// </summary>
  internal static unsafe IDotNetInstance* bmb(CDotNetException* t)
  {
    IDotNetInstance* piResult = bmg(bmr((GCRootException*)((nint)t - 8 + 16)));
    return piResult;
  }

  /// <summary>
  /// Allocates the method handle with a null target. bml sets the MethodInfo, bmk frees the handle,
  /// and bmm and bmn, which share one body, read it back.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootMethodInfo* bmj(GCRootMethodInfo* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void bmk(GCRootMethodInfo* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootMethodInfo* bml(GCRootMethodInfo* t, MethodInfo gcMethodInfo)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcMethodInfo;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe MethodInfo bmm(GCRootMethodInfo* t)
  {
    MethodInfo gcMethodInfoLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcMethodInfoLocal = (MethodInfo)gcHandle.Target;
    return gcMethodInfoLocal;
  }

  [SecuritySafeCritical]
  internal static unsafe MethodInfo bmn(GCRootMethodInfo* t)
  {
    MethodInfo gcMethodInfoLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcMethodInfoLocal = (MethodInfo)gcHandle.Target;
    return gcMethodInfoLocal;
  }

  /// <summary>
  /// Allocates the exception handle with a null target. bmq stores the caught exception, bmp frees
  /// the handle, and bmr and bms read it back.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootException* bmo(GCRootException* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void bmp(GCRootException* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe GCRootException* bmq(GCRootException* t, Exception gcExceptionCaught)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcExceptionCaught;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe Exception bmr(GCRootException* t)
  {
    Exception gcExceptionReturn;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcExceptionReturn = (Exception)gcHandle.Target;
    return gcExceptionReturn;
  }

  [SecuritySafeCritical]
  internal static unsafe Exception bms(GCRootException* t)
  {
    Exception gcExceptionLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcExceptionLocal = (Exception)gcHandle.Target;
    return gcExceptionLocal;
  }

  /// <summary>
  /// A null pointer is ignored. Otherwise bmw destroys and deletes the module wrapper.
  /// </summary>
  internal static unsafe void bmv(CDotNetModule* t)
  {
    if (t != null)
      bmw(t, 1u);
  }

  /// <summary>
  /// bmz cleans up the module wrapper; bit 0 of uFlags adds the delete.
  /// </summary>
  internal static unsafe void* bmw(CDotNetModule* t, uint uFlags)
  {
    bmz(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  /// <summary>
  /// The module name is cached at +8 from the Module held at +4. Module.Name is the file name of
  /// the module, such as a name ending in .dll.
  /// </summary>
  internal static unsafe char* bna(CDotNetModule* t)
  {
    if (bvm((CTString*)((nint)t + 8)) != 0)
      aza((CTString*)((nint)t + 8), bnk((GCRootModule*)((nint)t + 4)).Name);
    char* pszResult = bwa((CTString*)((nint)t + 8));
    return pszResult;
  }

  /// <summary>
  /// Allocates the module handle with a null target. bnj sets the Module, bnk reads it and bni
  /// frees it.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootModule* bnh(GCRootModule* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void bni(GCRootModule* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe GCRootModule* bnj(GCRootModule* t, Module gcModule)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcModule;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe Module bnk(GCRootModule* t)
  {
    Module gcModule;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcModule = (Module)gcHandle.Target;
    return gcModule;
  }

  /// <summary>
  /// A null pointer is ignored. Otherwise bnm destroys and deletes the parameter wrapper.
  /// </summary>
  internal static unsafe void bnl(CDotNetParameter* t)
  {
    if (t != null)
      bnm(t, 1u);
  }

  /// <summary>
  /// bnp cleans up the parameter wrapper; bit 0 of uFlags adds the delete.
  /// </summary>
  internal static unsafe void* bnm(CDotNetParameter* t, uint uFlags)
  {
    bnp(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  /// <summary>
  /// CDotNetParameter holds its ParameterInfo handle at +4 and caches the name at +8, the type name
  /// at +12 and the type full name at +16, each filled once through caq when bvm returns nonzero.
  /// </summary>
  internal static unsafe char* bnq(CDotNetParameter* t)
  {
    char* pszParameterName;
    if (bvm((CTString*)((nint)t + 8)) != 0)
    {
      pszParameterName = (char*)Marshal.StringToHGlobalUni(bnx((GCRootParameterInfo*)((nint)t + 4)).Name);
      caq((CTString*)((nint)t + 8), pszParameterName);
      nint gcIntPtr = new IntPtr(pszParameterName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 8));
    return pszResult;
  }

  /// <summary>
  /// For a ref or out parameter, ParameterType is a by-reference type whose Name ends in '&amp;',
  /// for example Int32&amp;.
  /// </summary>
  internal static unsafe char* bnr(CDotNetParameter* t)
  {
    char* pszTypeParameterName = null;
    Type gcTypeParameter = null;
    if (bvm((CTString*)((nint)t + 12)) != 0)
    {
      gcTypeParameter = bnx((GCRootParameterInfo*)((nint)t + 4)).ParameterType;
      pszTypeParameterName = (char*)Marshal.StringToHGlobalUni(gcTypeParameter.Name);
      caq((CTString*)((nint)t + 12), pszTypeParameterName);
      nint gcIntPtr = new IntPtr(pszTypeParameterName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 12));
    return pszResult;
  }

  /// <summary>
  /// Same rule at +16, with the namespace-qualified FullName.
  /// </summary>
  internal static unsafe char* bns(CDotNetParameter* t)
  {
    char* pszTypeParameterFullName = null;
    Type gcTypeParameter = null;
    if (bvm((CTString*)((nint)t + 16)) != 0)
    {
      gcTypeParameter = bnx((GCRootParameterInfo*)((nint)t + 4)).ParameterType;
      pszTypeParameterFullName = (char*)Marshal.StringToHGlobalUni(gcTypeParameter.FullName);
      caq((CTString*)((nint)t + 16), pszTypeParameterFullName);
      nint gcIntPtr = new IntPtr(pszTypeParameterFullName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 16));
    return pszResult;
  }

  /// <summary>
  /// Allocates the parameter handle with a null target. bnw sets the ParameterInfo, bnx reads it
  /// and bnv frees it.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootParameterInfo* bnu(GCRootParameterInfo* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void bnv(GCRootParameterInfo* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootParameterInfo* bnw(GCRootParameterInfo* t, ParameterInfo gcParameter)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcParameter;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe ParameterInfo bnx(GCRootParameterInfo* t)
  {
    ParameterInfo gcParameterReturn;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcParameterReturn = (ParameterInfo)gcHandle.Target;
    return gcParameterReturn;
  }

  /// <summary>
  /// A null pointer is ignored. Otherwise bnz destroys and deletes the property wrapper.
  /// </summary>
  internal static unsafe void bny(CDotNetProperty* t)
  {
    if (t != null)
      bnz(t, 1u);
  }

  /// <summary>
  /// boc cleans up the property wrapper; bit 0 of uFlags adds the delete.
  /// </summary>
  internal static unsafe void* bnz(CDotNetProperty* t, uint uFlags)
  {
    boc(t);
    if ((uFlags & 1u) != 0u)
      delete(t);
    return t;
  }

  /// <summary>
  /// CDotNetProperty holds its PropertyInfo handle at +4 and caches the name at +8, the property
  /// type name at +12 and the type full name at +16, under the same bvm rule.
  /// </summary>
  internal static unsafe char* bod(CDotNetProperty* t)
  {
    char* pszPropertyName;
    if (bvm((CTString*)((nint)t + 8)) != 0)
    {
      pszPropertyName = (char*)Marshal.StringToHGlobalUni(bop((GCRootPropertyInfo*)((nint)t + 4)).Name);
      caq((CTString*)((nint)t + 8), pszPropertyName);
      nint gcIntPtr = new IntPtr(pszPropertyName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 8));
    return pszResult;
  }

  internal static unsafe char* boe(CDotNetProperty* t)
  {
    char* pszPropertyType;
    if (bvm((CTString*)((nint)t + 12)) != 0)
    {
      pszPropertyType = (char*)Marshal.StringToHGlobalUni(bop((GCRootPropertyInfo*)((nint)t + 4)).PropertyType.Name);
      caq((CTString*)((nint)t + 12), pszPropertyType);
      nint gcIntPtr = new IntPtr(pszPropertyType);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 12));
    return pszResult;
  }

  internal static unsafe char* bof(CDotNetProperty* t)
  {
    char* pszPropertyTypeFullName;
    if (bvm((CTString*)((nint)t + 16)) != 0)
    {
      pszPropertyTypeFullName = (char*)Marshal.StringToHGlobalUni(bop((GCRootPropertyInfo*)((nint)t + 4)).PropertyType.FullName);
      caq((CTString*)((nint)t + 16), pszPropertyTypeFullName);
      nint gcIntPtr = new IntPtr(pszPropertyTypeFullName);
      Marshal.FreeHGlobal(gcIntPtr);
    }
    char* pszResult = bwa((CTString*)((nint)t + 16));
    return pszResult;
  }

  /// <summary>
  /// CanRead and CanWrite report whether a get or set accessor exists, whatever its visibility.
  /// </summary>
  internal static unsafe int boh(CDotNetProperty* t)
  {
    int nResult = bop((GCRootPropertyInfo*)((nint)t + 4)).CanRead ? 1 : 0;
    return nResult;
  }

  internal static unsafe int boi(CDotNetProperty* t)
  {
    int nResult = bop((GCRootPropertyInfo*)((nint)t + 4)).CanWrite ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// Allocates the property handle with a null target. boo sets the PropertyInfo, bop reads it and
  /// bon frees it.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootPropertyInfo* bom(GCRootPropertyInfo* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void bon(GCRootPropertyInfo* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootPropertyInfo* boo(GCRootPropertyInfo* t, PropertyInfo gcProperty)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcProperty;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe PropertyInfo bop(GCRootPropertyInfo* t)
  {
    PropertyInfo gcPropertyLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcPropertyLocal = (PropertyInfo)gcHandle.Target;
    return gcPropertyLocal;
  }

  /// <summary>
  /// CDotNetStream holds its Stream handle at +12 and a CTString at +16, which this returns through
  /// bwa.
  /// </summary>
  internal static unsafe char* boq(CDotNetStream* t)
  {
    char* pszResult = bwa((CTString*)((nint)t + 16));
    return pszResult;
  }

  /// <summary>
  /// Does nothing.
  /// </summary>
  internal static unsafe void bor(CDotNetStream* t)
  {
  }

  /// <summary>
  /// Returns int.MinValue without reading t.
  /// </summary>
  internal static unsafe int bos(CDotNetStream* t)
  {
    int nResult = int.MinValue;
    return nResult;
  }

  /// <summary>
  /// Reads up to dwSize bytes through a temporary managed array allocated on each call. The count
  /// read goes to pdwRead when it is non-null, and only those bytes are copied into pBuffer.
  /// Example: with dwSize 100 and 40 bytes left, 40 is reported and copied; at end of stream, 0 is
  /// reported, nothing is copied, and the result is still 1.
  /// </summary>
  internal static unsafe int bow(CDotNetStream* t, void* pBuffer, uint dwSize, uint* pdwRead)
  {
    byte[] gcTabByte = null;
    gcTabByte = new byte[(int)dwSize];
    int dwReadLength = bpf((GCRootStream*)((nint)t + 12)).Read(gcTabByte, 0, (int)dwSize);
    if (pdwRead != null)
      *(int*)pdwRead = dwReadLength;
    nint gcIntPtr = new IntPtr(pBuffer);
    Marshal.Copy(gcTabByte, 0, gcIntPtr, dwReadLength);
    int nResult = 1;
    return nResult;
  }

  /// <summary>
  /// Converts the native seek mode through bpb, then seeks. Returns 1; exceptions from Seek, such
  /// as NotSupportedException on a stream that cannot seek, propagate to the caller.
  /// </summary>
  internal static unsafe int box(CDotNetStream* t, long oOffset, int eMethod)
  {
    SeekOrigin eSeekOriginLoc = bpb(eMethod);
    bpf((GCRootStream*)((nint)t + 12)).Seek(oOffset, eSeekOriginLoc);
    int nResult = 1;
    return nResult;
  }

  /// <summary>
  /// Returns the current Position; streams that cannot seek throw NotSupportedException here.
  /// </summary>
  internal static unsafe long boy(CDotNetStream* t)
  {
    long nResult = bpf((GCRootStream*)((nint)t + 12)).Position;
    return nResult;
  }

  /// <summary>
  /// boz and bpa both return the stream's Length, which streams that cannot seek do not support.
  /// </summary>
  internal static unsafe long boz(CDotNetStream* t)
  {
    long nResult = bpf((GCRootStream*)((nint)t + 12)).Length;
    return nResult;
  }

  internal static unsafe long bpa(CDotNetStream* t)
  {
    long nResult = bpf((GCRootStream*)((nint)t + 12)).Length;
    return nResult;
  }

  /// <summary>
  /// Codes 0, 1 and 2 give Begin, Current and End, which are also SeekOrigin's own numeric values.
  /// Any other code seeks from Begin.
  /// </summary>
  internal static SeekOrigin bpb(int eMethod)
  {
    SeekOrigin eSeekOrigin;
    switch (eMethod)
    {
      case 0:
        eSeekOrigin = SeekOrigin.Begin;
        break;
      case 1:
        eSeekOrigin = SeekOrigin.Current;
        break;
      case 2:
        eSeekOrigin = SeekOrigin.End;
        break;
      default:
        eSeekOrigin = SeekOrigin.Begin;
        break;
    }
    return eSeekOrigin;
  }

  /// <summary>
  /// Allocates the stream handle with a null target. bpe sets the Stream, bpf reads it and bpd
  /// frees it.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootStream* bpc(GCRootStream* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void bpd(GCRootStream* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe GCRootStream* bpe(GCRootStream* t, Stream gcStream)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcStream;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe Stream bpf(GCRootStream* t)
  {
    Stream gcStream;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcStream = (Stream)gcHandle.Target;
    return gcStream;
  }

  /// <summary>
  /// Returns the ConstructorInfo held at +4 through brm.
  /// </summary>
  internal static unsafe ConstructorInfo bpg(CDotNetConstructor* t)
  {
    ConstructorInfo gcConstructorInfo = brm((GCRootConstructorInfo*)((nint)t + 4));
    return gcConstructorInfo;
  }

  /// <summary>
  /// CDotNetType methods that apply - 8 receive a pointer 8 bytes into the object. bph and bpi step
  /// back to it before calling byq or bys.
  /// </summary>
  internal static unsafe void bph(CDotNetType* t)
  {
    byq((CAddRefReleaseNoCheck*)((nint)t - 8));
  }

  internal static unsafe void bpi(CDotNetType* t)
  {
    bys((CAddRefReleaseNoCheck*)((nint)t - 8));
  }

  /// <summary>
  /// In the full CDotNetType object the Type handle is at +12, hence t - 8 + 12 here. Returns 1 for
  /// generic types, whether open or closed.
  /// </summary>
  internal static unsafe int bpl(CDotNetType* t)
  {
    int nResult = brj((GCRootType*)((nint)t - 8 + 12)).IsGenericType ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// Number of generic arguments, or 0 for a non-generic type.
  /// </summary>
  internal static unsafe int bpm(CDotNetType* t)
  {
    int nResult;
    if (brj((GCRootType*)((nint)t - 8 + 12)).IsGenericType)
      nResult = brj((GCRootType*)((nint)t - 8 + 12)).GetGenericArguments().Length;
    else
      nResult = 0;
    return nResult;
  }

  /// <summary>
  /// A wide-string name is cached at object +16. When bzr returns nonzero for it, bpp fills it from
  /// the Type at +12; bue then returns the buffer.
  /// </summary>
  internal static unsafe char* bpo(CDotNetType* t)
  {
    if (bzr((CWideString*)((nint)t - 8 + 16)) != 0)
      bpp((CWideString*)((nint)t - 8 + 16), bkm((GCRootType*)((nint)t - 8 + 12)));
    char* pszResult = bue((CWideString*)((nint)t - 8 + 16));
    return pszResult;
  }

  /// <summary>
  /// The namespace cache at object +20 uses a separate flag at +24. Once the flag is 1, the cached
  /// string is returned even if the namespace was null, as it is for types outside any namespace.
  /// </summary>
  internal static unsafe char* bpr(CDotNetType* t)
  {
    if (*(int*)((nint)t - 8 + 24) == 0)
    {
      aza((CTString*)((nint)t - 8 + 20), brj((GCRootType*)((nint)t - 8 + 12)).Namespace);
      *(int*)((nint)t - 8 + 24) = 1;
    }
    char* pszResult = bwb((CTString*)((nint)t - 8 + 20));
    return pszResult;
  }

  /// <summary>
  /// Writes the simple name and the full display name of the type's assembly into the two wide
  /// strings. Returns 1.
  /// </summary>
  internal static unsafe int bps(CDotNetType* t, CWideString* pcsAssemblyName, CWideString* pcsAssemblyFullName)
  {
    Assembly pAssemblyOfTheType = null;
    AssemblyName gcAssemblyName = null;
    pAssemblyOfTheType = brj((GCRootType*)((nint)t - 8 + 12)).Assembly;
    gcAssemblyName = pAssemblyOfTheType.GetName();
    aza(pcsAssemblyName, gcAssemblyName.Name);
    aza(pcsAssemblyFullName, pAssemblyOfTheType.FullName);
    int nResult = 1;
    return nResult;
  }

  /// <summary>
  /// Takes the full object pointer, with no - 8; bpy shows the conversion. The methods are fetched
  /// once with the cnTousLesMembres binding flags and kept in the handle at +28. Later calls return
  /// that same array, so callers must not modify it.
  /// </summary>
  internal static unsafe MethodInfo[] bpt(CDotNetType* t)
  {
    if (brl((GCRootMethodInfoArray*)((nint)t + 28)) == null)
      brk((GCRootMethodInfoArray*)((nint)t + 28), brj((GCRootType*)((nint)t + 12)).GetMethods(cnTousLesMembres));
    MethodInfo[] gcTabMethodInfo = brl((GCRootMethodInfoArray*)((nint)t + 28));
    return gcTabMethodInfo;
  }

  /// <summary>
  /// Field, property and constructor counts are recomputed on every call, unlike the cached method
  /// array.
  /// </summary>
  internal static unsafe int bpu(CDotNetType* t)
  {
    int nResult = brj((GCRootType*)((nint)t - 8 + 12)).GetFields(cnTousLesMembres).Length;
    return nResult;
  }

  internal static unsafe int bpw(CDotNetType* t)
  {
    int nResult = brj((GCRootType*)((nint)t - 8 + 12)).GetProperties(cnTousLesMembres).Length;
    return nResult;
  }

  /// <summary>
  /// Turns the interface pointer back into the object pointer (t - 8) before calling bpt, and
  /// counts the cached methods.
  /// </summary>
  internal static unsafe int bpy(CDotNetType* t)
  {
    MethodInfo[] gcTabMethodInfo = null;
    gcTabMethodInfo = bpt((CDotNetType*)((nint)t - 8));
    int count = gcTabMethodInfo.Length;
    return count;
  }

  internal static unsafe int bqa(CDotNetType* t)
  {
    int nResult = brj((GCRootType*)((nint)t - 8 + 12)).GetConstructors(cnTousLesMembres).Length;
    return nResult;
  }

  internal static unsafe int bqc(CDotNetType* t)
  {
    int nResult = brj((GCRootType*)((nint)t - 8 + 12)).IsPublic ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// GetNestedTypes() without flags returns only public nested types, unlike the counts above that
  /// use cnTousLesMembres.
  /// </summary>
  internal static unsafe int bqd(CDotNetType* t)
  {
    int nResult = brj((GCRootType*)((nint)t - 8 + 12)).GetNestedTypes().Length;
    return nResult;
  }

  /// <summary>
  /// GetInterfaces includes interfaces inherited from base types and from other interfaces.
  /// </summary>
  internal static unsafe int bqg(CDotNetType* t)
  {
    int nResult = brj((GCRootType*)((nint)t - 8 + 12)).GetInterfaces().Length;
    return nResult;
  }

  internal static unsafe int bqi(CDotNetType* t)
  {
    int nResult = brj((GCRootType*)((nint)t - 8 + 12)).IsDefined(typeof(ExtensionAttribute), true) ? 1 : 0;
    return nResult;
  }

  /// <summary>
  /// Tries bqp first. When it finds nothing, it falls back to the bqq overload that takes type
  /// arrays, passing the name pointer from +4 of pstMethode, no generic arguments, the given
  /// parameter types and the count from +8.
  /// </summary>
  internal static unsafe MethodInfo bqk(CDotNetType* t, STMethodeDotNet* pstMethode, Type[] tabTypeParametre, STOperationDotNet* pstOperation)
  {
    MethodInfo pMethodInfo = null;
    pMethodInfo = bqp(t, pstMethode, tabTypeParametre, pstOperation);
    MethodInfo gcResult;
    if ((object)pMethodInfo != null)
      gcResult = pMethodInfo;
    else
      gcResult = bqq(t, (char*)*(int*)((nint)pstMethode + 4), null, tabTypeParametre, *(int*)((nint)pstMethode + 8), pstOperation);
    return gcResult;
  }

  /// <summary>
  /// Returns the length, in characters, of the first type name in a comma-separated list, ignoring
  /// commas inside square brackets. Example: for 'A[B,C],D' the comma at index 3 lies inside
  /// brackets, and the one at index 6 is at depth 0, so the result is 6. An empty string, or one
  /// that starts with a comma, gives 0.
  /// </summary>
  internal static unsafe int bql(char* pszType)
  {
    char* pszCurType;
    int nCurLevel = 0;
    pszCurType = pszType;
    while (true)
    {
      switch (*(ushort*)pszCurType)
      {
        case 0:
          return (int)(((nint)pszCurType - (nint)pszType) >> 1);
        case 44:
          if (nCurLevel == 0)
            return (int)(((nint)pszCurType - (nint)pszType) >> 1);
          break;
        case 91:
          nCurLevel = nCurLevel + 1;
          break;
        case 93:
          nCurLevel = nCurLevel - 1;
          break;
      }
      pszCurType = (char*)((nint)pszCurType + 2);
    }
  }

  /// <summary>
  /// Reads the generic argument count at +8 and the argument text at +12 of pstMethode, takes the
  /// error object from +8 of the operation, and passes them all to bqm.
  /// </summary>
  internal static unsafe Type[] bqn(CDotNetType* t, STMethodeDotNet* pstMethode, STOperationDotNet* pstOperation)
  {
    Type[] gcTabType = bqm(t, *(int*)((nint)pstMethode + 8), (char*)*(int*)((nint)pstMethode + 12), (CXError*)*(int*)((nint)pstOperation + 8));
    return gcTabType;
  }

  /// <summary>
  /// Counts the types in a generic argument list with bql and passes the count and the whole text
  /// to bqm. Example: 'A[B,C],D' gives lengths 6 then 1, so the count is 2. A segment of length 0,
  /// as after a trailing comma, ends the count early: 'A,' counts 1.
  /// </summary>
  internal static unsafe Type[] bqo(CDotNetType* t, char* pszParametreGenerique, CXError* pclErreur)
  {
    char* pszCurType;
    int nCurType;
    int nTypeLen;
    Type[] gcTabType;
    // Null or empty text means no generic arguments; null is returned without calling bqm.
    if (pszParametreGenerique == null || *(ushort*)pszParametreGenerique == 0)
    {
      gcTabType = null;
    }
    else
    {
      nCurType = 0;
      pszCurType = pszParametreGenerique;
      while (true)
      {
        nTypeLen = bql(pszCurType);
        if (nTypeLen > 0)
        {
          nCurType = nCurType + 1;
          pszCurType = (char*)((nint)pszCurType + nTypeLen * 2);
          if (*(ushort*)pszCurType == 0)
            break;
          pszCurType = (char*)((nint)pszCurType + 2);
        }
        else
        {
          break;
        }
      }
      gcTabType = bqm(t, nCurType, pszParametreGenerique, pclErreur);
    }
    return gcTabType;
  }

  /// <summary>
  /// Builds parameter types from the stack with brf, which returns null if any level has no type,
  /// parses the generic argument text with bqo, and hands both to the Type[] overload of bqq.
  /// </summary>
  internal static unsafe MethodInfo bqq(CDotNetType* t, char* pszNomMethode, char* pszParametreGenerique, CSLevel* pclPile, int nNbParamPile, STOperationDotNet* pstOperation)
  {
    Type[] gcTabTypesGenerique = null;
    Type[] gcTabTypes = null;
    gcTabTypes = brf(t, pclPile, nNbParamPile, pstOperation);
    gcTabTypesGenerique = bqo(t, pszParametreGenerique, (CXError*)*(int*)((nint)pstOperation + 8));
    MethodInfo gcMethodInfo = bqq(t, pszNomMethode, gcTabTypesGenerique, gcTabTypes, nNbParamPile, pstOperation);
    return gcMethodInfo;
  }

  /// <summary>
  /// Converts the stack arguments against the constructor's parameters and invokes it. A failed
  /// conversion returns null. Exceptions from Invoke, wrapped in TargetInvocationException, are not
  /// caught here.
  /// </summary>
  internal static unsafe object bqt(CDotNetType* t, ConstructorInfo pclConstructorInfo, CSLevel* pclPile, int nNbParamPile, STOperationDotNet* pstOperation)
  {
    object[] gcTabParamConstructor = null;
    object gcObjRetour = null;
    ParameterInfo[] gcParameters = null;
    gcParameters = pclConstructorInfo.GetParameters();
    gcTabParamConstructor = brd(pclPile, nNbParamPile, gcParameters, pstOperation);
    object gcResult;
    if (nNbParamPile > 0 && gcTabParamConstructor == null)
    {
      gcResult = null;
    }
    else
    {
      gcObjRetour = pclConstructorInfo.Invoke(gcTabParamConstructor);
      gcResult = gcObjRetour;
    }
    return gcResult;
  }

  /// <summary>
  /// Picks a constructor with bqw from the stack contents and builds the object with it. Returns
  /// null when no constructor is picked.
  /// </summary>
  internal static unsafe object bqt(CDotNetType* t, CSLevel* pclPile, int nNbParamPile, STOperationDotNet* pstOperation)
  {
    ConstructorInfo pClConstructor = null;
    pClConstructor = bqw(t, pclPile, nNbParamPile, pstOperation);
    object gcResult;
    if ((object)pClConstructor == null)
      gcResult = null;
    else
      gcResult = bqt(t, pClConstructor, pclPile, nNbParamPile, pstOperation);
    return gcResult;
  }

  internal static unsafe object[] brd(CSLevel* pclPile, int nNbVar, ParameterInfo[] gcTabTypes, STOperationDotNet* pstOperation)
  {
    // With nNbVar 0 the result is an empty array, which Invoke accepts for parameterless members.
    object[] gcTabObject = new object[nNbVar];
    if (gcTabTypes != null)
    {
      for (int nInd = 0; nInd < nNbVar; nInd++)
      {
        object gcValTemp = null;
        // Level nInd sits (nNbVar - nInd) levels of 32 bytes below pclPile, so the first parameter
        // is the deepest. With 3 arguments the levels are at pclPile - 96, - 64 and - 32. Any
        // failed conversion discards everything and returns null.
        if (bre(ref gcValTemp, (CSLevel*)((nint)pclPile - (nNbVar - nInd) * 32), gcTabTypes[nInd].ParameterType, pstOperation) == 0)
          return null;
        gcTabObject[nInd] = gcValTemp;
      }
    }
    else
    {
      // Without parameter info, each level is converted with no target type.
      for (int nI = 0; nI < nNbVar; nI++)
      {
        object gcValTemp = null;
        if (bre(ref gcValTemp, (CSLevel*)((nint)pclPile - (nNbVar - nI) * 32), null, pstOperation) == 0)
          return null;
        gcTabObject[nI] = gcValTemp;
      }
    }
    return gcTabObject;
  }

  /// <summary>
  /// Fills ppObjectOUT from one stack level and returns nonzero on success. When bzq returns
  /// nonzero for the level's CTypeCommun at +20, the value is null and the call succeeds.
  /// Otherwise, a level whose bwl code is 65024 goes to brh with the level's first int, and every
  /// other level goes to bri with the wanted type.
  /// </summary>
  internal static unsafe int bre(ref object ppObjectOUT, CSLevel* pclNiveauPile, Type pgcTypeVoulu, STOperationDotNet* pstOperation)
  {
    int nResult;
    if (bzq((CTypeCommun*)((nint)pclNiveauPile + 20)) != 0)
    {
      ppObjectOUT = null;
      nResult = 1;
    }
    else if (bwl(pclNiveauPile) != 65024)
    {
      nResult = bri(ref ppObjectOUT, pclNiveauPile, pgcTypeVoulu, pstOperation);
    }
    else
    {
      nResult = brh(ref ppObjectOUT, *(int*)pclNiveauPile, pgcTypeVoulu, pstOperation);
    }
    return nResult;
  }

  /// <summary>
  /// One Type per level, addressed as in brd. Returns null as soon as a level yields no type, so a
  /// returned array never holds a null element.
  /// </summary>
  internal static unsafe Type[] brf(CDotNetType* t, CSLevel* pclPile, int nNbVar, STOperationDotNet* pstOperation)
  {
    Type[] gcTabTypes = new Type[nNbVar];
    Type gcTypeNiveau = null;
    for (int nInd = 0; nInd < nNbVar; nInd++)
    {
      gcTypeNiveau = brg(t, (CSLevel*)((nint)pclPile - (nNbVar - nInd) * 32), pstOperation);
      if ((object)gcTypeNiveau == null)
        return null;
      gcTabTypes[nInd] = gcTypeNiveau;
    }
    return gcTabTypes;
  }

  /// <summary>
  /// Type of one level: object when bzq returns nonzero. For codes 72 and 65024 the value is
  /// actually converted and its runtime type taken; the result is null if conversion fails or gives
  /// null. Any other code is mapped by azg, so an unknown code gives object.
  /// </summary>
  internal static unsafe Type brg(CDotNetType* t, CSLevel* pclPile, STOperationDotNet* pstOperation)
  {
    Type pGcTypeVariable;
    object pObjetTemp = null;
    object pGcCom = null;
    if (bzq((CTypeCommun*)((nint)pclPile + 20)) != 0)
    {
      pGcTypeVariable = typeof(object);
    }
    else
    {
      ushort nType = bwl(pclPile);
      switch (nType)
      {
        case 72:
          pObjetTemp = null;
          if (bri(ref pObjetTemp, pclPile, null, pstOperation) == 0 || pObjetTemp == null)
            pGcTypeVariable = null;
          else
            pGcTypeVariable = pObjetTemp.GetType();
          break;
        case 65024:
          pGcCom = null;
          if (brh(ref pGcCom, *(int*)pclPile, null, pstOperation) == 0 || pGcCom == null)
            pGcTypeVariable = null;
          else
            pGcTypeVariable = pGcCom.GetType();
          break;
        default:
          pGcTypeVariable = azg(nType);
          break;
      }
    }
    return pGcTypeVariable;
  }

  /// <summary>
  /// Reads the held Type; same body as bkm.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe Type brj(GCRootType* t)
  {
    Type gcType;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcType = (Type)gcHandle.Target;
    return gcType;
  }

  /// <summary>
  /// Retargets the method-array handle. The handle must already exist, as with the other retarget
  /// helpers.
  /// </summary>
  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootMethodInfoArray* brk(GCRootMethodInfoArray* t, MethodInfo[] gcTabMethodInfo)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = gcTabMethodInfo;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe MethodInfo[] brl(GCRootMethodInfoArray* t)
  {
    MethodInfo[] gcTabMethodInfoLocal;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcTabMethodInfoLocal = (MethodInfo[])gcHandle.Target;
    return gcTabMethodInfoLocal;
  }

  [SecuritySafeCritical]
  internal static unsafe ConstructorInfo brm(GCRootConstructorInfo* t)
  {
    ConstructorInfo gcConstructorInfo;
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcConstructorInfo = (ConstructorInfo)gcHandle.Target;
    return gcConstructorInfo;
  }

  /// <summary>
  /// Adds 1 to the int at t + 4.
  /// </summary>
  internal static unsafe void brn(CDotNetExecution* t)
  {
    int* pnCounter = (int*)((nint)t + 4);
    *pnCounter = *pnCounter + 1;
  }

  /// <summary>
  /// True when __native_dllmain_reason is uint.MaxValue, or when __native_vcclrit_reason is
  /// anything other than uint.MaxValue. Otherwise true only if __native_dllmain_reason is neither 0
  /// nor 1.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool bro()
  {
    if (__native_dllmain_reason == uint.MaxValue)
      return true;
    if (__native_vcclrit_reason != uint.MaxValue)
      return true;
    return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
  }

  /// <summary>
  /// Throws a ModuleLoadExceptionHandlerException of kind Nested that carries both the original
  /// failure and the one raised while handling it.
  /// </summary>
  internal static void brp(Exception innerException, Exception nestedException)
  {
    throw new ModuleSupport.ModuleLoadExceptionHandlerException(ModuleSupport.ModuleLoadException.Nested, innerException, nestedException);
  }

  /// <summary>
  /// Both brq overloads throw ModuleLoadException with the given message, the second one keeping
  /// the inner exception.
  /// </summary>
  internal static void brq(string errorMessage)
  {
    throw new ModuleSupport.ModuleLoadException(errorMessage);
  }

  internal static void brq(string errorMessage, Exception innerException)
  {
    throw new ModuleSupport.ModuleLoadException(errorMessage, innerException);
  }

  /// <summary>
  /// Adds the handler to ModuleUninitializer's list; bsn registers bss this way.
  /// </summary>
  internal static void brr(EventHandler handler)
  {
    ModuleSupport.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
  }

  /// <summary>
  /// Copies a native GUID field by field: a 4-byte value at 0, 2-byte values at 4 and 6, then 8
  /// single bytes from 8 to 15. This matches the Guid constructor's parameter order.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe Guid brs(_GUID* guid)
  {
    Guid gcGuid = new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
    return gcGuid;
  }

  /// <summary>
  /// Returns 0; the cookie is never read.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe int brv(void* cookie)
  {
    GC.KeepAlive(int.MaxValue);
    return 0;
  }

  /// <summary>
  /// True when brw holds and per-process setup has not run, or when brx holds, native setup has not
  /// run and the startup state is 0.
  /// </summary>
  [SecuritySafeCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool bry()
  {
    return brw() && !__per_process_initialized || brx() && !__native_initialized && __native_startup_state == 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool brz()
  {
    return axo;
  }

  /// <summary>
  /// bsb through bsh each set one of the module's static state fields back to 0 or false.
  /// </summary>
  internal static void bsb()
  {
    __domain_initialized = 0;
  }

  internal static void bsc()
  {
    __domain_uninitialized = 0;
  }

  internal static void bsd()
  {
    axa = false;
  }

  internal static void bse()
  {
    axi = 0;
  }

  internal static void bsf()
  {
    axd = 0;
  }

  internal static void bsg()
  {
    axl = 0;
  }

  internal static void bsh()
  {
    awy = 0;
  }

  /// <summary>
  /// Stores the message to report if this step fails, then runs bsa. The message lives in the
  /// string handle that LanguageSupport wraps, which bsw reads through bta in its catch blocks.
  /// </summary>
  [SecurityCritical]
  internal static unsafe void bsj(ModuleSupport.LanguageSupport* t)
  {
    bsz((GCRootString*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    bsa();
  }

  /// <summary>
  /// Stores the message for a registration failure, then registers bss to handle unload.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void bsn(ModuleSupport.LanguageSupport* t)
  {
    bsz((GCRootString*)t, "The C++ module failed to load during registration for the unload events.\n");
    brr(new EventHandler(bss));
  }

  /// <summary>
  /// Runs the per-domain exit callbacks through _app_exit_callback.
  /// </summary>
  [SecurityCritical]
  internal static void bsp()
  {
    _app_exit_callback();
  }

  /// <summary>
  /// Process-level exit. _exit_callback runs and per-process setup is marked as not done. If axt is
  /// set, the C runtime's termination runs, the startup state goes back to 0 and axt is cleared.
  /// Native setup is marked as not done in every case. Returns 0.
  /// </summary>
  [SecurityCritical]
  internal static unsafe int bsq(void* cookie)
  {
    _exit_callback();
    __per_process_initialized = false;
    if (axt)
    {
      _cexit();
      __native_startup_state = 0;
      axt = false;
    }
    __native_initialized = false;
    return 0;
  }

  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SecurityCritical]
  [PrePrepareMethod]
  internal static void bss(object source, EventArgs arguments)
  {
    // Interlocked.Exchange returns the old value, so only the first caller sees 0 and goes on;
    // later unload events for the same domain do nothing.
    if (__domain_initialized != 0 && Interlocked.Exchange(ref __domain_uninitialized, 1) == 0)
    {
      // The domain count is decremented before the exit callbacks run. The domain that takes it to
      // 0 also runs bsr after them.
      bool bLast = Interlocked.Decrement(ref __domain_count) == 0;
      bsp();
      if (bLast)
        bsr();
    }
  }

  /// <summary>
  /// Undoes the domain count on a failed load, the same way bss does on unload. Any exception
  /// raised during that cleanup is rethrown through brp, combined with the original failure as a
  /// nested load error.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static unsafe void bst(ModuleSupport.LanguageSupport* t, Exception innerException)
  {
    try
    {
      bool bLast = Interlocked.Decrement(ref __domain_count) == 0;
      bsp();
      if (bLast)
        bsr();
    }
    catch (Exception exceptionCaught)
    {
      brp(innerException, exceptionCaught);
    }
    catch
    {
      brp(innerException, null);
    }
  }

  /// <summary>
  /// LanguageSupport wraps a single string handle: bsu allocates it through bsx, and bsv frees it
  /// through bsy.
  /// </summary>
  [SecurityCritical]
  internal static unsafe ModuleSupport.LanguageSupport* bsu(ModuleSupport.LanguageSupport* t)
  {
    bsx((GCRootString*)t);
    return t;
  }

  [SecurityCritical]
  internal static unsafe void bsv(ModuleSupport.LanguageSupport* t)
  {
    bsy((GCRootString*)t);
  }

  /// <summary>
  /// Main load sequence. It sets a default failure message, counts this domain, then runs bso. On
  /// any failure it undoes the count if it was taken and throws ModuleLoadException with the
  /// message of the step that failed.
  /// </summary>
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe void bsw(ModuleSupport.LanguageSupport* t)
  {
    bool bIncremented = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      bsz((GCRootString*)t, "The C++ module failed to load.\n");
      // The empty try with the increment in its finally makes the increment and the flag happen
      // together, because a thread abort cannot fall between them. The catch blocks then undo the
      // count exactly when it was taken.
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
      }
      finally
      {
        Interlocked.Increment(ref __domain_count);
        bIncremented = true;
      }
      // bso runs the remaining setup steps; an exception from any of them lands in the catch
      // blocks below.
      bso(t);
    }
    catch (Exception innerException)
    {
      // Undoes the domain count first, then raises ModuleLoadException with whatever message the
      // failing step last stored.
      if (bIncremented)
        bst(t, innerException);
      brq(bta((GCRootString*)t), innerException);
    }
    catch
    {
      if (bIncremented)
        bst(t, null);
      brq(bta((GCRootString*)t), null);
    }
  }

  /// <summary>
  /// Allocates the message handle with a null target; bsz sets the text, bta reads it and bsy frees
  /// it.
  /// </summary>
  [SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe GCRootString* bsx(GCRootString* t)
  {
    IntPtr gcIntPtr = (IntPtr)GCHandle.Alloc(null);
    *(int*)t = (int)gcIntPtr.ToPointer();
    return t;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void bsy(GCRootString* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Free();
    *(int*)t = 0;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe GCRootString* bsz(GCRootString* t, string strMessage)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    gcHandle.Target = strMessage;
    return t;
  }

  [SecuritySafeCritical]
  internal static unsafe string bta(GCRootString* t)
  {
    nint gcIntPtr = new IntPtr(*(int*)t);
    GCHandle gcHandle = (GCHandle)gcIntPtr;
    return (string)gcHandle.Target;
  }

  /// <summary>
  /// Returns the lock's GCHandle boxed as a ValueType, or null when no handle value is stored.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe ValueType btc()
  {
    if (__lock_handle != null)
    {
      nint gcIntPtr = new IntPtr(__lock_handle);
      return (ValueType)GCHandle.FromIntPtr(gcIntPtr);
    }
    return null;
  }

  /// <summary>
  /// Clears the stored handle value, then gives the new lock object to bte.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void btd(object value)
  {
    __lock_handle = null;
    bte(value);
  }

  /// <summary>
  /// True when btf currently returns a lock object.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecuritySafeCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool bth()
  {
    return btf() != null;
  }

  /// <summary>
  /// Creates the lock object when none exists and resets the count, then counts one more user.
  /// Example: the first call stores a new object and leaves the count at 1; a second call finds the
  /// lock and raises it to 2.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static void bti()
  {
    if (!bth())
    {
      btd(new object());
      __lock_count = 0;
    }
    __lock_count = __lock_count + 1;
  }

  /// <summary>
  /// Each btj undoes one bti, and btg runs when the count reaches 0, so calls must pair exactly or
  /// the lock is dropped too early or never.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static void btj()
  {
    __lock_count = __lock_count - 1;
    if (__lock_count == 0)
      btg();
  }

  /// <summary>
  /// btk and btl enter and leave the monitor on the object from btf, which must exist.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static void btk()
  {
    Monitor.Enter(btf());
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static void btl()
  {
    Monitor.Exit(btf());
  }

  /// <summary>
  /// Takes the monitor only when a lock object exists and reports whether it did; btn releases it
  /// under the same test.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool btm()
  {
    bool bLocked = false;
    if (bth())
    {
      btk();
      bLocked = true;
    }
    return bLocked;
  }

  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool btn()
  {
    bool bUnlocked = false;
    if (bth())
    {
      btl();
      bUnlocked = true;
    }
    return bUnlocked;
  }

  /// <summary>
  /// Counts one more lock user with bti, then reports whether the lock object now exists.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool bto()
  {
    bti();
    return bth();
  }

  /// <summary>
  /// Releases one user taken by bto.
  /// </summary>
  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static void btp()
  {
    btj();
  }

  /// <summary>
  /// Appends a callback to an exit list whose begin and end are stored encoded. It decodes the
  /// bounds, grows the block when it is full, writes the callback at the end, and stores the new
  /// bounds encoded again. All of this runs under the module lock.
  /// </summary>
  [SecurityCritical]
  internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
  {
    delegate*<void> pfnAdded = null;
    // Returns -1 for a null callback or when btm finds no lock. Returns 0 only when the callback
    // was stored.
    if (func == null)
      return -1;
    if (btm())
    {
      try
      {
        try
        {
          // The stored bounds are encoded, so they must be decoded before any arithmetic on them.
          delegate*<void>* pBegin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
          delegate*<void>* pEnd = (delegate*<void>*)DecodePointer(*__ponexitend_e);
          int nUsedBytes = (int)((nint)pEnd - (nint)pBegin);
          // Grows when the list is full, that is when capacity minus one is below the used entry
          // count (bytes / 4). With 32 entries, 31 used gives 31 < 31, false; 32 used gives 31 <
          // 32, so the block grows.
          if (*__pexit_list_size - 1u < (uint)nUsedBytes >> 2)
          {
            try
            {
              // size is the block size in bytes. It grows by its own size, capped at 2048 bytes,
              // and the entry count grows by itself, capped at 512. From 32 entries, 128 bytes
              // become 256 and the count becomes 64. From 1024 entries, 4096 bytes become 6144 and
              // the count becomes 1536.
              uint size = *__pexit_list_size * 4u;
              uint grow = size < 2048u ? size : 2048u;
              IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr(pBegin), new IntPtr((int)(size + grow)));
              // ReAllocHGlobal may move the block, so the end is rebuilt from the saved byte
              // offset.
              pEnd = (delegate*<void>*)((nint)newBlock.ToPointer() + nUsedBytes);
              pBegin = (delegate*<void>*)newBlock.ToPointer();
              uint count = *__pexit_list_size;
              *__pexit_list_size = count + (512u < count ? 512u : count);
            }
            catch (OutOfMemoryException)
            {
              // If the larger block cannot be had, tries again with room for just 4 more entries
              // (16 bytes).
              IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr(pBegin), new IntPtr((int)(*__pexit_list_size * 4u + 16u)));
              // Keeps the end at the same offset from the start of the moved block.
              pEnd = (delegate*<void>*)((nint)newBlock.ToPointer() - (nint)pBegin + (nint)pEnd);
              pBegin = (delegate*<void>*)newBlock.ToPointer();
              *__pexit_list_size = *__pexit_list_size + 4u;
            }
          }
          *pEnd = func;
          // The callback was written into the first free slot; the end now moves past it, and both
          // bounds are encoded and stored back.
          pEnd = pEnd + 1;
          // pfnAdded marks success. If an OutOfMemoryException escapes the retry, it is swallowed
          // below, pfnAdded stays null and -1 is returned.
          pfnAdded = func;
          *__ponexitbegin_e = (delegate*<void>*)EncodePointer(pBegin);
          *__ponexitend_e = (delegate*<void>*)EncodePointer(pEnd);
        }
        catch (OutOfMemoryException)
        {
        }
      }
      finally
      {
        // Releases the monitor taken by btm even when storing failed.
        btn();
      }
      if (pfnAdded != null)
        return 0;
    }
    return -1;
  }

  /// <summary>
  /// Sets up the module-level exit list: 128 bytes, 32 entries of 4 bytes, with begin and end
  /// encoded and equal to mark it empty. Returns 1 only when bto reports a lock.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe int _initatexit_m()
  {
    int nResult = 0;
    if (bto())
    {
      IntPtr t = Marshal.AllocHGlobal(128);
      __onexitbegin_m = (delegate*<void>*)EncodePointer(t.ToPointer());
      __onexitend_m = __onexitbegin_m;
      __exit_list_size_m = 32u;
      nResult = 1;
    }
    return nResult;
  }

  /// <summary>
  /// Same setup for the per-domain list, but it returns 1 even when bto reports no lock and nothing
  /// was allocated.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe int _initatexit_app_domain()
  {
    if (bto())
    {
      IntPtr t = Marshal.AllocHGlobal(128);
      __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(t.ToPointer());
      __onexitend_app_domain = __onexitbegin_app_domain;
      __exit_list_size_app_domain = 32u;
    }
    return 1;
  }

  /// <summary>
  /// Handle of the module that contains ModuleSupport.ThisModule, used to resolve metadata tokens.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static ModuleHandle btq()
  {
    return typeof(ModuleSupport.ThisModule).Module.ModuleHandle;
  }

  /// <summary>
  /// Turns a metadata method token into a native entry point. The token arrives typed as a function
  /// pointer, is narrowed to int, resolved in this module, and the resolved method's function
  /// pointer is returned.
  /// </summary>
  [SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal static unsafe delegate*<void*> btr(delegate*<void*> methodToken)
  {
    ModuleHandle gcHandle = btq();
    RuntimeMethodHandle gcMhandle = gcHandle.ResolveMethodHandle((int)methodToken);
    IntPtr gcFunctionPointer = gcMhandle.GetFunctionPointer();
    return (delegate*<void*>)gcFunctionPointer.ToPointer();
  }
}
