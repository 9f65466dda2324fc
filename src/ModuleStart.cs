using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

// The module's own native start and stop: the C++ runtime's state for a mixed assembly, and
// gInitModule, which connects this module to the WLangage virtual machine.
internal partial class Module1
{
  internal static bool __per_process_initialized;
  internal static bool axo;
  internal static bool __native_initialized;
  internal static int __domain_count;
  internal static bool axt;
  internal static uint __exit_list_size_m;
  internal static unsafe void* __onexitbegin_m;
  internal static unsafe void* __onexitend_m;
  internal static uint __native_dllmain_reason = uint.MaxValue;
  internal static uint __native_vcclrit_reason = uint.MaxValue;
  internal static int __native_startup_state;

  internal static partial void gInitModule()
  {
    unsafe
    {
      // The CAccesVM is kept only if bxn connects. Otherwise it is deleted and gpclAccesVM stays
      // unchanged.
      CAccesVM* pclAccesVM = (CAccesVM*)@new(4u);
      fixed (char* pszModule = "WLangage.Runtime")
      {
        if (bxn(pclAccesVM, pszModule) != 0)
          gpclAccesVM = pclAccesVM;
        else
          delete(pclAccesVM);
      }
    }
    // The handler is registered even when the connection fails.
    brr(new EventHandler(beg));
  }

  [SecurityCritical]
  internal static unsafe void bso(ModuleSupport.LanguageSupport* t)
  {
    bsj(t);
    // The domain counts as initialized between bsj and bsn.
    __domain_initialized = 1;
    bsn(t);
  }

  // Whether the module has per-process or native initializers to run: it has neither.
  internal static bool brw()
  {
    return false;
  }

  internal static bool brx()
  {
    return false;
  }

  [SecurityCritical]
  internal static void bsa()
  {
    // axo is only ever set to true here.
    if (bry())
      axo = true;
  }

  [SecurityCritical]
  internal static void bsr()
  {
    _exit_callback();
  }

  [SecurityCritical]
  internal static unsafe void _exit_callback()
  {
    if (__onexitbegin_m != null)
      btb(__onexitbegin_m, __onexitend_m);
  }

  // The app domain's onexit table exists once _initatexit_app_domain has sized it. Its fields are
  // read in bsk alone: Mono compiles no method that reads a field of a function pointer's pointer.
  [SecurityCritical]
  internal static void _app_exit_callback()
  {
    if (__exit_list_size_app_domain != 0u)
      bsk();
  }

  [SecurityCritical]
  [MethodImpl(MethodImplOptions.NoInlining)]
  internal static unsafe void bsk()
  {
    btb(__onexitbegin_app_domain, __onexitend_app_domain);
  }

  // Runs an onexit table from its last entry to its first.
  [SecurityCritical]
  internal static unsafe void btb(void* pEncodedBegin, void* pEncodedEnd)
  {
    void** pBegin = (void**)DecodePointer(pEncodedBegin);
    void** pEnd = (void**)DecodePointer(pEncodedEnd);
    // The pre-decrement skips pEnd, which is one past the last entry. An empty table (begin equal
    // to end) runs nothing, and null entries are skipped.
    while (--pEnd >= pBegin)
      if (*pEnd != null)
        ((delegate*<void>)*pEnd)();
  }

  [SecurityCritical]
  internal static unsafe void bte(object value)
  {
    // The GCHandle keeps the lock object alive until btg frees it.
    __lock_handle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
  }

  [SecuritySafeCritical]
  internal static unsafe object btf()
  {
    object gcLock = null;
    if (__lock_handle != null)
      gcLock = GCHandle.FromIntPtr(new IntPtr(__lock_handle)).Target;
    return gcLock;
  }

  [SecurityCritical]
  internal static unsafe void btg()
  {
    if (__lock_handle != null)
    {
      GCHandle.FromIntPtr(new IntPtr(__lock_handle)).Free();
      // Clearing the handle makes a second btg do nothing and btf return null.
      __lock_handle = null;
    }
  }
}
