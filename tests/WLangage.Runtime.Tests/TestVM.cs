using Xunit;

// The VM stand-in is one per process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WLangage.Runtime.Tests
{
    // What compiled WLangage does with its levels, for the procedures the tests register.
    internal static unsafe class TestVM
    {
        /// <summary>
        /// Every level the tests fill goes through bmd with the process's VM access, so all levels
        /// are written the same way.
        /// </summary>
        internal static void Retourne(CSLevel* pclRetour, object value)
        {
            Module1.bmd(pclRetour, value, Module1.bxf(Module1.gpclAccesVM), Module1.bwo(Module1.gpclAccesVM));
        }
    }
}
