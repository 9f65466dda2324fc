// The module's own native classes, used through pointers at the byte offsets their functions
// read, and the one-slot holders of managed objects (GCHandles).
internal struct CDotNetManager { }
/// <summary>
/// Fieldless structs: code only casts pointers to them and reads at byte offsets, so their size
/// never matters.
/// </summary>
internal struct CDotNetClassName { }
internal struct CDotNetAssembly { }
internal struct CDotNetModule { }
internal struct CDotNetType { }
internal struct CDotNetMethod { }
internal struct CDotNetConstructor { }
internal struct CDotNetField { }
internal struct CDotNetProperty { }
internal struct CDotNetParameter { }
internal struct CDotNetInstance { }
internal struct CDotNetExecution { }
internal struct CDotNetException { }
internal struct CDotNetStream { }
internal struct IDotNetAssembly { }
internal struct IDotNetInstance { }
internal struct IDotNetExecution { }
internal struct STOperationDotNet { }
internal struct STMethodeDotNet { }
/// <summary>
/// The nested structs are reached only through their outer names.
/// </summary>
internal struct CDotNetLoader
{
  internal struct STNomAssemblage { }
}
internal struct CDotNetFinder
{
  internal struct CAssemblyInfo { }
}
internal struct fl { }
internal struct fm { }
internal struct fn { }
/// <summary>
/// Each GCRoot struct sits inside a native object, as GCRootObject at +12 of CDotNetInstance. It is
/// always reached by address, through its own pair of preparation and storing functions.
/// </summary>
internal struct GCRootType { }
internal struct GCRootMethodInfoArray { }
internal struct GCRootObject { }
internal struct GCRootAssembly { }
internal struct GCRootModuleArray { }
internal struct GCRootConstructorInfo { }
internal struct GCRootFieldInfo { }
internal struct GCRootTypeArray { }
internal struct GCRootMethodInfo { }
internal struct GCRootException { }
internal struct GCRootModule { }
internal struct GCRootParameterInfo { }
internal struct GCRootPropertyInfo { }
internal struct GCRootStream { }
internal struct GCRootString { }

namespace WLangage.Runtime
{
  /// <summary>
  /// Unlike the others, this struct is declared in the WLangage.Runtime namespace.
  /// </summary>
  internal struct CNetString { }
}
