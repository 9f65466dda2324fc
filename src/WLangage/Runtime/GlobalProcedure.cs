/*
 * Runs a call in three ordered steps: Prepare opens it, AddParam adds each argument, and Execute
 * runs it by object id, then reads and converts the result.
 */
using System;

namespace WLangage.Runtime
{
	public class GlobalProcedure
	{
		public static void Prepare()
		{
			LiaisonInstance.PrepareAppel();
		}

		public static void AddParam(object oVal)
		{
			LiaisonInstance.AddParam(oVal);
		}

		public unsafe static object Execute(ulong qwIdObjet, Type pType)
		{
			object result = null;
			// A zero result from cam counts as failure, so the error is raised before any return
			// value is read.
			if (Module1.cam(Module1.gpclAccesVM, qwIdObjet) == 0)
			{
				LiaisonInstance.xThrowVMError();
			}
			result = LiaisonInstance.pGetReturnedValue(pType);
			LiaisonInstance.TermineAppel();
			return result;
		}
	}
}
