using System;
using System.IO;
using System.Reflection;

// Loading, reading and finding assemblies: CDotNetLoader, CDotNetAssembly, CDotNetModule,
// CDotNetFinder and its CAssemblyInfo.
internal partial class Module1
{
  // CDotNetLoader: +4 its assemblies, +32 the names of its assemblies.
  internal static unsafe CDotNetLoader* bjs(CDotNetLoader* t)
  {
    byi((o*)((nint)t + 4), 0, 0);
    byi((o*)((nint)t + 32), 0, 0);
    return t;
  }

  internal static unsafe CDotNetAssembly* bju(CDotNetLoader* t, char* pszFileName, CXError* pclErreur)
  {
    return bjz(t, 0, pszFileName, pclErreur);
  }

  internal static unsafe CDotNetAssembly* bjw(CDotNetLoader* t, char* pszFileName, CXError* pclErreur)
  {
    return bjz(t, 1, pszFileName, pclErreur);
  }

  internal static unsafe CDotNetAssembly* bjy(CDotNetLoader* t, char* pszFileName, CXError* pclErreur)
  {
    return bjz(t, 2, pszFileName, pclErreur);
  }

  // Loads by file name (0 LoadFrom, 1 LoadFile, 2 Load by its name) and adds it to the loader.
  internal static unsafe CDotNetAssembly* bjz(CDotNetLoader* t, int nMode, char* pszFileName, CXError* pclErreur)
  {
    CDotNetAssembly* pDotNetAssembly = null;
    Assembly gcAssembly;
    string gcFileName = azb(pszFileName);
    try
    {
      // Each branch either yields an assembly or throws. A throw reports the message and returns
      // null.
      if (nMode == 0)
        gcAssembly = Assembly.LoadFrom(gcFileName);
      else if (nMode == 1)
        gcAssembly = Assembly.LoadFile(Path.GetFullPath(gcFileName));
      else
        gcAssembly = Assembly.Load(AssemblyName.GetAssemblyName(gcFileName));
      pDotNetAssembly = bel((CDotNetAssembly*)@new(28u), gcAssembly);
      // The assembly is added to the loader only once it is built, so a failed load leaves the
      // loader unchanged.
      byx((s*)((nint)t + 4), &pDotNetAssembly);
    }
    catch (Exception exceptionCaught)
    {
      ayx(pclErreur, exceptionCaught.Message);
    }
    return pDotNetAssembly;
  }

  // CDotNetAssembly: +4 the assembly, +8 its modules, +12 full name, +16 runtime version,
  // +20 location, +24 name.
  internal static unsafe CDotNetAssembly* bel(CDotNetAssembly* t, Assembly gcAssembly)
  {
    bfb((GCRootAssembly*)((nint)t + 4));
    bfd((GCRootAssembly*)((nint)t + 4), gcAssembly);
    bfg((GCRootModuleArray*)((nint)t + 8), null);
    // Offsets 12, 16, 20 and 24 are the four strings. Only the name is filled here.
    for (int nOffset = 12; nOffset <= 24; nOffset += 4)
      bvz((CTString*)((nint)t + nOffset));
    aza((CTString*)((nint)t + 24), gcAssembly.GetName().Name);
    return t;
  }

  internal static unsafe void ben(CDotNetAssembly* t)
  {
    // Torn down in the reverse order of bel.
    for (int nOffset = 12; nOffset <= 24; nOffset += 4)
      bwe((CTString*)((nint)t + nOffset));
    bfh((GCRootModuleArray*)((nint)t + 8));
    bfc((GCRootAssembly*)((nint)t + 4));
  }

  internal static unsafe CDotNetType* bew(CDotNetAssembly* t, char* pszTypeName)
  {
    Type gcType = bev(t, pszTypeName);
    CDotNetType* pDotNetType = null;
    if ((object)gcType != null)
      pDotNetType = bpj((CDotNetType*)@new(32u), gcType);
    return pDotNetType;
  }

  internal static unsafe int bet(CDotNetAssembly* t)
  {
    // The modules are read on first use and cached from then on.
    if (bfj((GCRootModuleArray*)((nint)t + 8)) == null)
      bfi((GCRootModuleArray*)((nint)t + 8), bfe((GCRootAssembly*)((nint)t + 4)).GetModules());
    int nResult = bfk((GCRootModuleArray*)((nint)t + 8)).Length;
    return nResult;
  }

  internal static unsafe CDotNetModule* beu(CDotNetAssembly* t, int nIndex)
  {
    bet(t);
    // nIndex is not checked here. An index past the cached array throws IndexOutOfRangeException.
    CDotNetModule* pDotNetModule = bmx((CDotNetModule*)@new(12u), bfk((GCRootModuleArray*)((nint)t + 8))[nIndex]);
    return pDotNetModule;
  }

  // CDotNetModule: +4 the module, +8 its name.
  internal static unsafe CDotNetModule* bmx(CDotNetModule* t, Module gcModule)
  {
    bnh((GCRootModule*)((nint)t + 4));
    bnj((GCRootModule*)((nint)t + 4), gcModule);
    bvz((CTString*)((nint)t + 8));
    return t;
  }

  internal static unsafe void bmz(CDotNetModule* t)
  {
    bwe((CTString*)((nint)t + 8));
    bni((GCRootModule*)((nint)t + 4));
  }

  // CDotNetFinder: +4 the assembly infos of a folder.
  internal static unsafe CDotNetFinder* bif(CDotNetFinder* t)
  {
    byi((o*)((nint)t + 4), 0, 0);
    return t;
  }

  internal static unsafe void bii(CDotNetFinder* t, string gcDir, bool bSubDirectories, bool bExecutables)
  {
    SearchOption eSearchOption = bSubDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
    foreach (string gcFile in Directory.GetFiles(gcDir, "*.*", eSearchOption))
    {
      string gcExtension = Path.GetExtension(gcFile).ToLowerInvariant();
      // .dll is always kept, and .exe only with bExecutables. The extension is lowered first, so
      // ".DLL" matches.
      if (gcExtension != ".dll" && (!bExecutables || gcExtension != ".exe"))
        continue;
      try
      {
        // A file that is not an assembly throws here and is skipped.
        AssemblyName.GetAssemblyName(gcFile);
      }
      catch (Exception)
      {
        continue;
      }
      CDotNetFinder.CAssemblyInfo* pAssemblyInfo = (CDotNetFinder.CAssemblyInfo*)@new(28u);
      bvz((CTString*)pAssemblyInfo);
      // The flag at +24 is 0, so the version stays unread until bhy.
      bvz((CTString*)((nint)pAssemblyInfo + 4));
      *(int*)((nint)pAssemblyInfo + 24) = 0;
      aza((CTString*)pAssemblyInfo, gcFile);
      byj((p*)((nint)t + 4), &pAssemblyInfo);
    }
  }

  // CAssemblyInfo: +0 file name, +4 full name, +8 the four version parts, +24 whether they are read.
  internal static unsafe void bhy(CDotNetFinder.CAssemblyInfo* t)
  {
    // The name is read once. Later calls change nothing.
    if (*(int*)((nint)t + 24) == 0)
    {
      AssemblyName gcAssemblyName = AssemblyName.GetAssemblyName(azb(bwa((CTString*)t)));
      aza((CTString*)((nint)t + 4), gcAssemblyName.FullName);
      *(int*)((nint)t + 8) = gcAssemblyName.Version.Major;
      *(int*)((nint)t + 12) = gcAssemblyName.Version.Minor;
      *(int*)((nint)t + 16) = gcAssemblyName.Version.Build;
      *(int*)((nint)t + 20) = gcAssemblyName.Version.Revision;
      *(int*)((nint)t + 24) = 1;
    }
  }

  internal static unsafe void bhp(CDotNetFinder.CAssemblyInfo* t)
  {
    bwe((CTString*)t);
    bwe((CTString*)((nint)t + 4));
  }
}
