// The module's own native classes, used through pointers at the byte offsets their functions
// read, and the one-slot holders of managed objects (GCHandles).
internal struct CDotNetManager { }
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
internal struct CDotNetLoader
{
  internal struct STNomAssemblage { }
}
internal struct CDotNetFinder
{
  internal struct CAssemblyInfo { }
}
internal struct x { }
internal struct y { }
internal struct z { }
internal struct fg { }
internal struct fh { }
internal struct fi { }
internal struct fl { }
internal struct fm { }
internal struct fn { }
internal struct fq { }
internal struct fy { }
internal struct gc { }
internal struct gd { }
internal struct gf { }
internal struct gg { }
internal struct gh { }
internal struct gi { }
internal struct gn { }

namespace WLangage.Runtime
{
  internal struct CNetString { }
}
