/*
 * Builds and releases the native descriptions of a type and its members. bpj fills a CDotNetType,
 * and the indexed getters each take the nIndex-th member, allocate its descriptor, root the member
 * and prepare its strings. Each release function undoes the construction in reverse, ending with
 * the root. The getters take the type through its interface at +8, so they subtract 8 to reach the
 * object.
 */
using System;
using System.Reflection;

// Describing a type and its members: CDotNetType and the CDotNetMethod, CDotNetConstructor,
// CDotNetField, CDotNetProperty and CDotNetParameter it hands on.
internal partial class Module1
{
  /// <summary>
  /// Members of every visibility, both instance and static. FlattenHierarchy adds inherited public
  /// and protected static members.
  /// </summary>
  private const BindingFlags cnTousLesMembres = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

  // CDotNetType: +0 its CAddRefReleaseNoCheck (the count at +4), +8 its second interface, +12 the
  // type, +16 name, +20 namespace, +24 whether the namespace is read, +28 its methods.
  internal static unsafe CDotNetType* bpj(CDotNetType* t, Type gcType)
  {
    *(int*)((nint)t + 4) = 1;
    azn((GCRootType*)((nint)t + 12), gcType);
    // The name starts as an empty CWideString. The namespace flag at +24 starts at 0, and the
    // method array at +28 starts as null.
    bvu((CWideString*)((nint)t + 16), 0);
    bvz((CTString*)((nint)t + 20));
    *(int*)((nint)t + 24) = 0;
    azp((GCRootMethodInfoArray*)((nint)t + 28), null);
    return t;
  }

  internal static unsafe void bpp(CWideString* pcsName, Type gcType)
  {
    aza(pcsName, bpk(gcType));
  }

  // A type's name as the VM shows it: a generic type with its arguments, List<Int32>.
  internal static string bpk(Type gcType)
  {
    string gcName = gcType.Name;
    if (gcType.IsGenericType)
    {
      // The arity suffix is cut and the arguments are named recursively. For example, Dictionary`2
      // over String and List`1 of Int32 gives Dictionary<String, List<Int32>>. A generic
      // definition shows its parameters, as List<T>.
      int nBacktick = gcName.IndexOf('`');
      if (nBacktick >= 0)
        gcName = gcName.Substring(0, nBacktick);
      gcName = gcName + "<" + string.Join(", ", Array.ConvertAll(gcType.GetGenericArguments(), bpk)) + ">";
    }
    return gcName;
  }

  internal static unsafe CDotNetMethod* bpz(CDotNetType* t, int nIndex)
  {
    // The index counts in bpt's list. The method descriptor takes 28 bytes.
    MethodInfo gcMethod = bpt((CDotNetType*)((nint)t - 8))[nIndex];
    CDotNetMethod* pDotNetMethod = blc((CDotNetMethod*)@new(28u), gcMethod);
    return pDotNetMethod;
  }

  internal static unsafe CDotNetConstructor* bqb(CDotNetType* t, int nIndex)
  {
    // -8 reaches the object's start and +12 its type root. Because the flags include Static, the
    // list also holds a static constructor.
    ConstructorInfo gcConstructor = brj((GCRootType*)((nint)t - 8 + 12)).GetConstructors(cnTousLesMembres)[nIndex];
    CDotNetConstructor* pDotNetConstructor = bfn((CDotNetConstructor*)@new(16u), gcConstructor);
    return pDotNetConstructor;
  }

  internal static unsafe CDotNetField* bpv(CDotNetType* t, int nIndex)
  {
    FieldInfo gcField = brj((GCRootType*)((nint)t - 8 + 12)).GetFields(cnTousLesMembres)[nIndex];
    // 20 bytes: the root at +4 and three strings at +8, +12 and +16.
    CDotNetField* pDotNetField = (CDotNetField*)@new(20u);
    bhl((GCRootFieldInfo*)((nint)pDotNetField + 4));
    bhn((GCRootFieldInfo*)((nint)pDotNetField + 4), gcField);
    bmy((CTString*)((nint)pDotNetField + 8));
    return pDotNetField;
  }

  internal static unsafe CDotNetProperty* bpx(CDotNetType* t, int nIndex)
  {
    PropertyInfo gcProperty = brj((GCRootType*)((nint)t - 8 + 12)).GetProperties(cnTousLesMembres)[nIndex];
    CDotNetProperty* pDotNetProperty = (CDotNetProperty*)@new(20u);
    bom((GCRootPropertyInfo*)((nint)pDotNetProperty + 4));
    boo((GCRootPropertyInfo*)((nint)pDotNetProperty + 4), gcProperty);
    bmy((CTString*)((nint)pDotNetProperty + 8));
    return pDotNetProperty;
  }

  internal static unsafe CDotNetParameter* blt(CDotNetMethod* t, int nIndex)
  {
    ParameterInfo gcParameter = bmn((GCRootMethodInfo*)((nint)t + 4)).GetParameters()[nIndex];
    CDotNetParameter* pDotNetParameter = (CDotNetParameter*)@new(20u);
    bnu((GCRootParameterInfo*)((nint)pDotNetParameter + 4));
    bnw((GCRootParameterInfo*)((nint)pDotNetParameter + 4), gcParameter);
    bmy((CTString*)((nint)pDotNetParameter + 8));
    return pDotNetParameter;
  }

  // The three strings (name, type name, type full name) from +8 of a member.
  internal static unsafe void bmy(CTString* pcsStrings)
  {
    // The three CTStrings lie 4 bytes apart; bmf releases the same three with bwe.
    for (int nI = 0; nI < 3; nI++)
      bvz((CTString*)((nint)pcsStrings + nI * 4));
  }

  internal static unsafe void bmf(CTString* pcsStrings)
  {
    for (int nI = 0; nI < 3; nI++)
      bwe((CTString*)((nint)pcsStrings + nI * 4));
  }

  // CDotNetMethod: +4 the method, +8 name, +12 return type name, +16 its full name, +20 key,
  // +24 the key's parameters.
  internal static unsafe CDotNetMethod* blc(CDotNetMethod* t, MethodInfo gcMethod)
  {
    bmj((GCRootMethodInfo*)((nint)t + 4));
    bml((GCRootMethodInfo*)((nint)t + 4), gcMethod);
    bmy((CTString*)((nint)t + 8));
    // The key starts empty and its parameter count at 0.
    bvz((CTString*)((nint)t + 20));
    *(int*)((nint)t + 24) = 0;
    return t;
  }

  internal static unsafe void ble(CDotNetMethod* t)
  {
    // Release runs in reverse of blc: the key, then the strings, and the root last.
    bwe((CTString*)((nint)t + 20));
    bmf((CTString*)((nint)t + 8));
    bmk((GCRootMethodInfo*)((nint)t + 4));
  }

  // CDotNetConstructor: +4 the constructor, +8 key, +12 the key's parameters.
  internal static unsafe CDotNetConstructor* bfn(CDotNetConstructor* t, ConstructorInfo gcConstructor)
  {
    bfy((GCRootConstructorInfo*)((nint)t + 4));
    bga((GCRootConstructorInfo*)((nint)t + 4), gcConstructor);
    bvz((CTString*)((nint)t + 8));
    *(int*)((nint)t + 12) = 0;
    return t;
  }

  internal static unsafe void bfp(CDotNetConstructor* t)
  {
    // Reverse of bfn: the key first, then the root.
    bwe((CTString*)((nint)t + 8));
    bfz((GCRootConstructorInfo*)((nint)t + 4));
  }

  // CDotNetField, CDotNetProperty, CDotNetParameter: +4 the member, +8 its three strings.
  internal static unsafe void bhd(CDotNetField* t)
  {
    bmf((CTString*)((nint)t + 8));
    bhm((GCRootFieldInfo*)((nint)t + 4));
  }

  internal static unsafe void boc(CDotNetProperty* t)
  {
    bmf((CTString*)((nint)t + 8));
    bon((GCRootPropertyInfo*)((nint)t + 4));
  }

  internal static unsafe void bnp(CDotNetParameter* t)
  {
    bmf((CTString*)((nint)t + 8));
    bnv((GCRootParameterInfo*)((nint)t + 4));
  }
}
