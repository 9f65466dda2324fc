/*
 * Checks start and stop of the runtime inside a separate application domain. The first call
 * preparation must connect the VM access. The module's domain-unload handler, invoked by
 * reflection, must release the host exactly once and clear that access. The outcome is built as
 * one string inside the domain and passed back through domain data.
 */
using System;
using System.Reflection;
using WLangage.Runtime;
using Xunit;

namespace WLangage.Runtime.Tests
{
    public class StartTests
    {
        // In a domain of its own, so that the release does not reach the other tests.
        [Fact]
        public void FirstUseConnectsTheVMAndProcessExitReleasesIt()
        {
            AppDomain domain = AppDomain.CreateDomain("StartAndStop", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // StartAndStop runs inside the new domain, so its static state is the domain's
                // own.
                domain.DoCallBack(StartAndStop);
                Assert.Equal("connected, released once, VM access null", domain.GetData("StartAndStop"));
            }
            finally
            {
                // Unloading in finally discards the domain even when the callback throws.
                AppDomain.Unload(domain);
            }
        }

        private static unsafe void StartAndStop()
        {
            LiaisonInstance.PrepareAppel();
            string result = *(int*)Module1.gpclAccesVM == 1 ? "connected" : "not connected";
            // The uninitializer is a private static singleton. Invoking its handler directly runs
            // the release without unloading the domain.
            object uninitializer = typeof(CModuleInit).Assembly.GetType("ModuleSupport.ModuleUninitializer")
                .GetField("_ModuleUninitializer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            uninitializer.GetType().GetMethod("SingletonDomainUnload", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(uninitializer, new object[] { null, EventArgs.Empty });
            // Counts releases so that a double release shows up as a number instead of passing.
            result += ", released " + (VMHote.gnNbLiberations == 1 ? "once" : VMHote.gnNbLiberations + " times");
            result += Module1.gpclAccesVM == null ? ", VM access null" : ", VM access kept";
            AppDomain.CurrentDomain.SetData("StartAndStop", result);
        }
    }
}
