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

        // The VM loads an assembly by file name and reads its full name.
        CXError* pclErreur = (CXError*)Module1.@new(8u);
        CDotNetLoader* pclLoader = Module1.bjs((CDotNetLoader*)Module1.@new(44u));
        CDotNetAssembly* pclAssembly;
        fixed (char* pszFileName = typeof(System.Text.RegularExpressions.Regex).Assembly.Location)
            pclAssembly = (CDotNetAssembly*)Module1.bjt(pclLoader, pszFileName, pclErreur);
        Console.WriteLine("Loaded " + new string(Module1.bep(pclAssembly)));

        // It creates a Regex from a value on its stack, then calls Replace with two more.
        STOperationDotNet* pstOperation = (STOperationDotNet*)Module1.@new(12u);
        *(int*)((nint)pstOperation + 4) = (int)Module1.bxf(Module1.gpclAccesVM);
        *(int*)((nint)pstOperation + 8) = (int)pclErreur;
        CDotNetType* pclType;
        fixed (char* pszType = "System.Text.RegularExpressions.Regex")
            pclType = Module1.bew(pclAssembly, pszType);
        object gcRegex = Module1.bqt(pclType, Stack("[0-9]+"), 1, pstOperation);
        CSLevel* pclPile = Stack("Room 101, floor 3", "#");
        fixed (char* pszMethod = "Replace")
            Module1.blv(null, pszMethod, null, Module1.bqq(pclType, pszMethod, null, pclPile, 2, pstOperation), gcRegex, pclPile, 2, 1, pstOperation);
        object gcResult = null;
        Module1.azi(ref gcResult, Module1.bwl(pclPile), null, pclPile, null, pclErreur);
        Console.WriteLine("Regex(\"[0-9]+\").Replace(\"Room 101, floor 3\", \"#\") = " + gcResult);
    }

    // A VM stack with these values on its levels; the pointer handed over is above the last one.
    private static CSLevel* Stack(params object[] values)
    {
        CSLevel* pclPile = (CSLevel*)Module1.@new((uint)(values.Length + 1) * 32u);
        foreach (object value in values)
        {
            Module1.bmd(pclPile, value, Module1.bxf(Module1.gpclAccesVM), Module1.bwo(Module1.gpclAccesVM));
            pclPile = (CSLevel*)((nint)pclPile + 32);
        }
        return pclPile;
    }
}
