// Stand-in for WinDev's native framework as this module uses it: framework strings (CTString,
// CWideString, CAnsiString), the type of a value (CTypeCommun), date-times (CDateTimeBase),
// errors (CXError), buffer arrays (CTableauDeBuffer and its typed forms o p q r s u) and reference
// counts (CAddRefReleaseNoCheck). Layouts are the stand-in's own, at the offsets the module reads:
// a string is one 4-byte slot holding its UTF-16 (or, for CAnsiString, ANSI) buffer from @new. At
// the end, the Windows types of declarations that are never called here.
using System;

public struct CAny { }
internal struct CTString { }
internal struct CTStringFormat { }
internal struct CWideString { }
internal struct CAnsiString { }
internal struct CTypeCommun { }
internal struct CDateTimeBase { }
internal struct CDateTime { }
internal struct CMoney { }
internal struct IDecimal { }
internal struct CWLCommunArray { }
internal struct CListeAttributCommun { }
internal struct CNomStandardStatique { }
internal struct CZLWCompresseur { }
internal struct CSimpleBuffer { }
internal struct CSimpleBufferBase { }
internal struct IXStream { }
internal struct CWDUnknown { }
internal struct IStdVersion { }
internal struct CAddRefRelease { }
internal struct CAddRefReleaseNoCheck { }
internal struct CTableauDeBuffer { }
internal struct o { }
internal struct p { }
internal struct q { }
internal struct r { }
internal struct s { }
internal struct u { }
internal struct STRessourceModule { }
internal struct _stMyModuleInfo { }
internal struct CXError
{
  internal struct IInfoErreur { }
}

internal partial class Module1
{
  private static unsafe char* gpszVide;

  // CTString: constructor, destructor, assignment, content, emptiness, search
  internal static unsafe partial CTString* bvz(CTString* p0)
  {
    *(int*)p0 = 0;
    return p0;
  }

  internal static unsafe partial void bwe(CTString* p0)
  {
    delete((void*)*(int*)p0);
    *(int*)p0 = 0;
  }

  internal static unsafe partial void buv(CTString* p0, char* p1)
  {
    int nLength = 0;
    if (p1 != null)
      while (p1[nLength] != '\0')
        nLength++;
    char* pszCopie = (char*)@new((uint)(nLength + 1) * 2u);
    for (int nI = 0; nI < nLength; nI++)
      pszCopie[nI] = p1[nI];
    bwe(p0);
    *(int*)p0 = (int)pszCopie;
  }

  internal static unsafe partial CTString* bxx(CTString* p0, char* p1)
  {
    buv(p0, p1);
    return p0;
  }

  internal static unsafe partial CTString* caq(CTString* p0, char* p1)
  {
    buv(p0, p1);
    return p0;
  }

  internal static unsafe partial char* bwa(CTString* p0)
  {
    if (gpszVide == null)
      gpszVide = (char*)@new(2u);
    char* pszResult = *(int*)p0 != 0 ? (char*)*(int*)p0 : gpszVide;
    return pszResult;
  }

  internal static unsafe partial char* bwb(CTString* p0)
  {
    return bwa(p0);
  }

  internal static unsafe partial int bvm(CTString* p0)
  {
    int nResult = *bwa(p0) == '\0' ? 1 : 0;
    return nResult;
  }

  internal static unsafe partial int bxy(CTString* p0, char p1)
  {
    char* pszString = bwa(p0);
    int nPosition = -1;
    for (int nI = 0; pszString[nI] != '\0' && nPosition < 0; nI++)
      if (pszString[nI] == p1)
        nPosition = nI;
    return nPosition;
  }

  // CWideString: the same string through another class
  internal static unsafe partial char* bue(CWideString* p0)
  {
    return bwa((CTString*)p0);
  }

  internal static unsafe partial int buf(CWideString* p0, char* p1)
  {
    buv((CTString*)p0, p1);
    return 1;
  }

  internal static unsafe partial void bvt(CWideString* p0)
  {
    bwe((CTString*)p0);
  }

  internal static unsafe partial CWideString* bvu(CWideString* p0, int p1)
  {
    *(int*)p0 = 0;
    return p0;
  }

  internal static unsafe partial int bzr(CWideString* p0)
  {
    return bvm((CTString*)p0);
  }

  // CAnsiString: an ANSI string
  internal static unsafe partial int buc(CAnsiString* p0, sbyte* p1)
  {
    int nLength = 0;
    if (p1 != null)
      while (p1[nLength] != 0)
        nLength++;
    sbyte* pszCopie = (sbyte*)@new((uint)nLength + 1u);
    for (int nI = 0; nI < nLength; nI++)
      pszCopie[nI] = p1[nI];
    delete((void*)*(int*)p0);
    *(int*)p0 = (int)pszCopie;
    return 1;
  }

  // CTypeCommun: the type code of a value; code 0 is the null value
  internal static unsafe partial void btu(CTypeCommun* p0, ushort p1)
  {
    *(ushort*)p0 = p1;
  }

  internal static unsafe partial int bzq(CTypeCommun* p0)
  {
    int nResult = *(ushort*)p0 == 0 ? 1 : 0;
    return nResult;
  }

  // CDateTimeBase: year +0 (2 bytes), month +2, day +3, hour +4, minute +5, second +6, ms +8 (2 bytes)
  internal static unsafe partial void bvk(CDateTimeBase* p0)
  {
    *(long*)p0 = 0;
    *(ushort*)((nint)p0 + 8) = 0;
  }

  internal static unsafe partial int buw(CDateTimeBase* p0) { return *(ushort*)p0; }
  internal static unsafe partial int bux(CDateTimeBase* p0) { return *(byte*)((nint)p0 + 2); }
  internal static unsafe partial int buy(CDateTimeBase* p0) { return *(byte*)((nint)p0 + 3); }
  internal static unsafe partial int buz(CDateTimeBase* p0) { return *(byte*)((nint)p0 + 4); }
  internal static unsafe partial int bva(CDateTimeBase* p0) { return *(byte*)((nint)p0 + 5); }
  internal static unsafe partial int bvb(CDateTimeBase* p0) { return *(byte*)((nint)p0 + 6); }
  internal static unsafe partial int bvc(CDateTimeBase* p0) { return *(ushort*)((nint)p0 + 8); }
  internal static unsafe partial int bvj(CDateTimeBase* p0, int p1) { *(ushort*)p0 = (ushort)p1; return 1; }
  internal static unsafe partial int bvi(CDateTimeBase* p0, int p1) { *(byte*)((nint)p0 + 2) = (byte)p1; return 1; }
  internal static unsafe partial int bvh(CDateTimeBase* p0, int p1) { *(byte*)((nint)p0 + 3) = (byte)p1; return 1; }
  internal static unsafe partial int bvg(CDateTimeBase* p0, int p1) { *(byte*)((nint)p0 + 4) = (byte)p1; return 1; }
  internal static unsafe partial int bvf(CDateTimeBase* p0, int p1) { *(byte*)((nint)p0 + 5) = (byte)p1; return 1; }
  internal static unsafe partial int bve(CDateTimeBase* p0, int p1) { *(byte*)((nint)p0 + 6) = (byte)p1; return 1; }
  internal static unsafe partial int bvd(CDateTimeBase* p0, int p1) { *(ushort*)((nint)p0 + 8) = (ushort)p1; return 1; }

  // CXError: message +0 (a CTString), information +4 (an IInfoErreur*)
  internal static unsafe partial void bzj(CXError* p0)
  {
    bwe((CTString*)p0);
    *(int*)((nint)p0 + 4) = 0;
  }

  internal static unsafe partial void bvp(CXError* p0, char* p1)
  {
    buv((CTString*)p0, p1);
  }

  internal static unsafe partial void bzl(CXError* p0, int p1, CXError.IInfoErreur* p2)
  {
    *(int*)((nint)p0 + 4) = (int)p2;
  }

  // CAddRefReleaseNoCheck: vtable +0, count +4
  internal static unsafe partial void byq(CAddRefReleaseNoCheck* p0)
  {
    *(int*)((nint)p0 + 4) = *(int*)((nint)p0 + 4) + 1;
  }

  internal static unsafe partial void bys(CAddRefReleaseNoCheck* p0)
  {
    *(int*)((nint)p0 + 4) = *(int*)((nint)p0 + 4) - 1;
  }

  // CTableauDeBuffer (o p q r s u): buffer of pointers +0, count +4, capacity +8
  internal static unsafe partial o* byi(o* p0, int p1, int p2)
  {
    *(int*)p0 = 0;
    *(int*)((nint)p0 + 4) = 0;
    *(int*)((nint)p0 + 8) = 0;
    return p0;
  }

  internal static unsafe partial void byo(CTableauDeBuffer* p0)
  {
    delete((void*)*(int*)p0);
    *(int*)p0 = 0;
    *(int*)((nint)p0 + 4) = 0;
    *(int*)((nint)p0 + 8) = 0;
  }

  internal static unsafe partial void byn(CTableauDeBuffer* p0)
  {
    *(int*)((nint)p0 + 4) = 0;
  }

  internal static unsafe partial int byp(CTableauDeBuffer* p0)
  {
    return *(int*)((nint)p0 + 4);
  }

  internal static unsafe partial void byj(p* p0, CDotNetFinder.CAssemblyInfo** p1) { bym((CTableauDeBuffer*)p0, (void*)*p1); }
  internal static unsafe partial void byx(s* p0, CDotNetAssembly** p1) { bym((CTableauDeBuffer*)p0, (void*)*p1); }
  internal static unsafe partial CDotNetFinder.CAssemblyInfo** byk(p* p0, int p1) { return (CDotNetFinder.CAssemblyInfo**)byr((CTableauDeBuffer*)p0, p1); }
  internal static unsafe partial CDotNetAssembly** byy(s* p0, int p1) { return (CDotNetAssembly**)byr((CTableauDeBuffer*)p0, p1); }
  internal static unsafe partial CDotNetLoader.STNomAssemblage** bza(u* p0, int p1) { return (CDotNetLoader.STNomAssemblage**)byr((CTableauDeBuffer*)p0, p1); }

  private static unsafe void bym(CTableauDeBuffer* t, void* pElement)
  {
    int nCount = *(int*)((nint)t + 4);
    if (nCount == *(int*)((nint)t + 8))
    {
      int nCapacity = nCount * 2 + 4;
      void** pBuffer = (void**)@new((uint)(nCapacity * sizeof(void*)));
      for (int nI = 0; nI < nCount; nI++)
        pBuffer[nI] = ((void**)*(int*)t)[nI];
      delete((void*)*(int*)t);
      *(int*)t = (int)pBuffer;
      *(int*)((nint)t + 8) = nCapacity;
    }
    ((void**)*(int*)t)[nCount] = pElement;
    *(int*)((nint)t + 4) = nCount + 1;
  }

  private static unsafe void** byr(CTableauDeBuffer* t, int nIndex)
  {
    if (nIndex < 0 || nIndex >= *(int*)((nint)t + 4))
      throw new IndexOutOfRangeException();
    return (void**)*(int*)t + nIndex;
  }
}

// Windows' own types, in declarations that are never called here
internal struct HKEY__ { }
internal struct HINSTANCE__ { }
internal struct _EXCEPTION_POINTERS { }
internal struct _GUID { }
