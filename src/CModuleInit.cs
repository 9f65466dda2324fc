internal partial class CModuleInit
      {
          /// <summary>
          /// Building this shared instance at type initialization runs the module setup in
          /// Module1.gInitModule through the constructor.
          /// </summary>
          public static CModuleInit gpclModuleInit = new CModuleInit();

          public CModuleInit()
          {
              Module1.gInitModule();
          }

          public static void CheckInit()
          {
          }

          /// <summary>
          /// Only suppresses finalization; the static shared instance stays referenced.
          /// </summary>
          public void Destroy()
          {
              System.GC.SuppressFinalize(this);
          }
      }
