using System;
using Xunit;

namespace WLangage.Runtime.Tests
{
    public unsafe class CallTests
    {
        [Fact]
        public void GlobalProcedureRunsOnTheWLangageValuesAndReturnsAsTheType()
        {
            // The two parameters sit in levels 1 and 2, 32 bytes apart. The lambda multiplies
            // their first int slots and writes the product into level 0 with type code 8 at +20.
            // For example, 6 × 7 = 42 is stored as an int, and Execute is expected to return it
            // converted to the requested long, 42L.
            VMHote.EnregistreProcedure(101, (pclParametres, nNbParametres, pclRetour) =>
            {
                Assert.Equal(2, nNbParametres);
                // Type code 8 is what an int parameter gets; ConversionTests expects the same code
                // for -2000000000.
                Assert.Equal(8, Module1.bwl(pclParametres));
                *(int*)pclRetour = *(int*)pclParametres * *(int*)((nint)pclParametres + 32);
                Module1.btu((CTypeCommun*)((nint)pclRetour + 20), 8);
            });
            GlobalProcedure.Prepare();
            GlobalProcedure.AddParam(6);
            GlobalProcedure.AddParam(7);
            object result = GlobalProcedure.Execute(101, typeof(long));
            Assert.Equal(42L, result);
        }

        [Fact]
        public void FailingProcedureThrowsTheVMsMessage()
        {
            // nExecute catches this exception, stores its message as the VM error and sets the
            // error flag. Execute is expected to rethrow it as a plain Exception with the same
            // text.
            VMHote.EnregistreProcedure(102, (pclParametres, nNbParametres, pclRetour) => throw new InvalidOperationException("division by zero"));
            GlobalProcedure.Prepare();
            Exception ex = Assert.Throws<Exception>(() => GlobalProcedure.Execute(102, typeof(int)));
            Assert.Equal("division by zero", ex.Message);
        }

        [Fact]
        public void ClassMethodRunsAndItsFailureThrows()
        {
            string seen = null;
            VMHote.EnregistreMethodeClasse(55, 3, (pclParametres, nNbParametres, pclRetour) => seen = "ran");
            // The call is expected to reach the lambda registered under object 55 and code 3 in
            // VMHote's class-method table.
            LiaisonInstance.AppelMethodeStatique(1, 55, 3, 0);
            Assert.Equal("ran", seen);
            // Code 4 is not registered, so nExecute stores "Unknown WLangage code 55/4." and the
            // call is expected to throw with that text.
            Exception ex = Assert.Throws<Exception>(() => LiaisonInstance.AppelMethodeStatique(1, 55, 4, 0));
            Assert.Contains("55/4", ex.Message);
        }

        public class Button
        {
            public event EventHandler Click;
            /// <summary>
            /// With no handler attached, Click is null and raising it does nothing.
            /// </summary>
            public void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
        }

        // As generated code writes a delegate class.
        public class ClickDelegate : CWDDelegateWL
        {
            /// <summary>
            /// ExecuteDelegateEvents is wrapped as an EventHandler so it matches the type of
            /// Button.Click.
            /// </summary>
            public override object GetDelegate() => new EventHandler(ExecuteDelegateEvents);
        }

        [Fact]
        public void RaisedEventRunsTheVMMethodWithSenderAndArgs()
        {
            object sender = null;
            object args = null;
            VMHote.EnregistreMethode(9, 2, (pclParametres, nNbParametres, pclRetour) =>
            {
                // The sender is expected in level 1 with type code 72, the code ConversionTests
                // also expects for a Version object.
                Assert.Equal(72, Module1.bwl(pclParametres));
                // pGetParam is read inside the lambda, while the levels of the current call still
                // hold the parameters.
                sender = LiaisonInstance.pGetParam(1);
                args = LiaisonInstance.pGetParam(2);
            });
            var button = new Button();
            var handler = new ClickDelegate();
            // Object 9 and method 2 are the key the lambda was registered under with
            // EnregistreMethode.
            handler.AttachWL(new IntPtr(9), new IntPtr(2));
            handler.AddHandlerToEvent(button, "Click");
            button.RaiseClick();
            // Assert.Same checks that the very objects come back, not equal copies.
            Assert.Same(button, sender);
            Assert.Same(EventArgs.Empty, args);
        }

        [Fact]
        public void UnknownEventHooksNothing()
        {
            bool ran = false;
            VMHote.EnregistreMethode(9, 3, (pclParametres, nNbParametres, pclRetour) => ran = true);
            var button = new Button();
            var handler = new ClickDelegate();
            handler.AttachWL(new IntPtr(9), new IntPtr(3));
            // Button has no DoubleClick event, so nothing is expected to be attached and no
            // exception to be thrown. Raising Click then must not run the lambda.
            handler.AddHandlerToEvent(button, "DoubleClick");
            button.RaiseClick();
            Assert.False(ran);
        }

        [Fact]
        public void ParametersOfTheCurrentCallAsDotNetValues()
        {
            object[] seen = null;
            VMHote.EnregistreProcedure(103, (pclParametres, nNbParametres, pclRetour) =>
                seen = new[] { LiaisonInstance.pGetParam(1), LiaisonInstance.pGetParam(2), LiaisonInstance.pGetParam(3), LiaisonInstance.pGetParam(4) });
            // A non-zero millisecond part makes the round trip check the millisecond field as well
            // as the date and time.
            var date = new DateTime(2026, 12, 10, 14, 30, 5, 250);
            GlobalProcedure.Prepare();
            GlobalProcedure.AddParam(12);
            GlobalProcedure.AddParam("texte");
            GlobalProcedure.AddParam(date);
            GlobalProcedure.AddParam(19.99m);
            // A null return type is passed because this test never reads the result.
            GlobalProcedure.Execute(103, null);
            Assert.Equal(new object[] { 12, "texte", date, 19.99m }, seen);
        }

        [Fact]
        public void NoParameterWhileTheVMIsInError()
        {
            VMHote.EnregistreProcedure(104, (pclParametres, nNbParametres, pclRetour) => throw new Exception("failed"));
            GlobalProcedure.Prepare();
            GlobalProcedure.AddParam(5);
            Assert.Throws<Exception>(() => GlobalProcedure.Execute(104, typeof(int)));
            // After the failed call, pGetParam is expected to give null rather than the 5 that was
            // passed.
            Assert.Null(LiaisonInstance.pGetParam(1));
        }

        public class Compteur : WDObjet
        {
            public int Valeur;
            public override bool opEgal(WDObjet t) => ((Compteur)t).Valeur == Valeur;
            public override string getString() => "Compteur " + Valeur;
        }

        public class Autre : WDObjet
        {
        }

        [Fact]
        public void WLangageObjectsCompareThroughOpEgalAndPrintThroughGetString()
        {
            Assert.True(new Compteur { Valeur = 3 }.Equals(new Compteur { Valeur = 3 }));
            Assert.False(new Compteur { Valeur = 3 }.Equals(new Compteur { Valeur = 4 }));
            Assert.False(new Compteur { Valeur = 3 }.Equals(new Autre()));
            Assert.False(new Compteur { Valeur = 3 }.Equals(null));
            Assert.Equal("Compteur 3", new Compteur { Valeur = 3 }.ToString());
            // A bare WDClasse is expected to report type code 37 and to give no clone.
            Assert.Equal(37, new WDClasse().eGetTypeWL());
            Assert.Null(new WDClasse().pclGetClone());
        }

        [Fact]
        public void OperationNotOverriddenRaisesWLangageError200019()
        {
            // Compteur doesn't override getInt, so the call is expected to raise WLangage error
            // 200019.
            Exception ex = Assert.Throws<Exception>(() => new Compteur().getInt());
            Assert.Contains("200019", ex.Message);
            Assert.Throws<Exception>(() => new Autre().Equals(new Autre()));
        }

        [Fact]
        public void TermVMEndsTheVMAndXThrowVMErrorThrowsItsMessage()
        {
            VMHote.EnregistreProcedure(105, (pclParametres, nNbParametres, pclRetour) => { });
            try
            {
                // TermVM is expected to set the ended flag. nExecute checks that flag before it
                // looks up the key, so cam returns 0 even though 105 is registered.
                LiaisonInstance.TermVM();
                GlobalProcedure.Prepare();
                Assert.Equal(0, Module1.cam(Module1.gpclAccesVM, 105));
                // xThrowVMError is expected to throw the stored message "The WLangage virtual
                // machine has ended."
                Exception ex = Assert.Throws<Exception>(() => LiaisonInstance.xThrowVMError());
                Assert.Contains("ended", ex.Message);
            }
            finally
            {
                // The flag lives in static VMHote state, so leaving it set would make every later
                // call in other tests fail.
                VMHote.gbTerminee = false;
            }
        }
    }
}
