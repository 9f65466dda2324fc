/*
 * Moves values between .NET and the VM through the shared Module1.gpclAccesVM: AddParam stores an
 * object in a level obtained from it, and pGetReturnedValue reads level 0 back as pType.
 */
using System;

namespace WLangage.Runtime
{
	public partial class LiaisonInstance
	{
		public unsafe static void AddParam(object oVal)
		{
			CSLevel* pclCSLevelParam = Module1.bxc(Module1.gpclAccesVM);
			Module1.bmd(pclCSLevelParam, oVal, Module1.bxf(Module1.gpclAccesVM), Module1.bwo(Module1.gpclAccesVM));
		}

		public unsafe static object pGetReturnedValue(Type pType)
		{
			CSLevel* pclCSLevelRetour = Module1.bxd(Module1.gpclAccesVM, 0);
			object result = null;
			// The caller's pType goes to azi, which fills result through its ref argument.
			Module1.azi(ref result, Module1.bwl(pclCSLevelRetour), pType, pclCSLevelRetour, Module1.bxf(Module1.gpclAccesVM), Module1.bwo(Module1.gpclAccesVM));
			return result;
		}
	}
}
