using System;
using WLangage.Runtime;

// The VM's part, played by this host: it registers WLangage code with the VM stand-in, then
// calls it the way .NET code generated for WLangage does.
internal static unsafe class Program
{
    public class Button
    {
        public event EventHandler Click;
        public void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
        public override string ToString() => "Button";
    }

    // As generated code writes a delegate class.
    public class ClickDelegate : CWDDelegateWL
    {
        public override object GetDelegate() => new EventHandler(ExecuteDelegateEvents);
    }

    private static void Main(string[] args)
    {
        // PROCEDURE Power(nBase, nExponent): the VM's compiled code, on its WLangage levels.
        VMHote.EnregistreProcedure(1, (pclParametres, nNbParametres, pclRetour) =>
        {
            long nResult = 1;
            for (int i = 0; i < *(int*)((nint)pclParametres + 32); i++)
                nResult *= *(int*)pclParametres;
            *(long*)pclRetour = nResult;
            Module1.btu((CTypeCommun*)((nint)pclRetour + 20), 9);
        });
        GlobalProcedure.Prepare();
        GlobalProcedure.AddParam(3);
        GlobalProcedure.AddParam(4);
        Console.WriteLine("Power(3, 4) = " + GlobalProcedure.Execute(1, typeof(long)));

        // A WLangage method hooked to a .NET event.
        VMHote.EnregistreMethode(10, 1, (pclParametres, nNbParametres, pclRetour) =>
            Console.WriteLine("WLangage method 10/1 ran for " + LiaisonInstance.pGetParam(1) + " with " + LiaisonInstance.pGetParam(2)));
        var button = new Button();
        var handler = new ClickDelegate();
        handler.AttachWL(new IntPtr(10), new IntPtr(1));
        handler.AddHandlerToEvent(button, "Click");
        button.RaiseClick();
    }
}
