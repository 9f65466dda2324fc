internal partial class CModuleInit
{
  // Runs the static field's initializer on the first CheckInit.
  static CModuleInit()
  {
  }
}
