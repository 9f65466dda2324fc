/*
 * Connects .NET code to a VM reached through Module1.gpclAccesVM. LiaisonInstance keeps static
 * registries and wraps VM calls: bwx's result is tested for zero and routed to xThrowVMError, and
 * parameters are read back from the VM's current state. WDObjet is the base value type; in the
 * base class its conversions and operators each call ayq with one fixed code and return a default.
 * WDClasse overrides the type code and cloning.
 */
using System;
using System.Collections.Generic;

namespace WLangage.Runtime
{
	public partial class LiaisonInstance
	{
		/// <summary>
		/// Builds both static tables after CheckInit, the same call that CWDDelegateWL's static
		/// constructor makes before any instance member runs.
		/// </summary>
		static LiaisonInstance()
		{
			CModuleInit.CheckInit();
			LiaisonInstance.ms_TabClasse = new Dictionary<long, Factory>();
			LiaisonInstance.ms_TabInstance = new Dictionary<long, WeakReference>();
		}

		/// <summary>
		/// Private, so instances can only be created inside this class; it stores the context and
		/// instance identifiers unchanged.
		/// </summary>
		private LiaisonInstance(int nIdentifiantContexte, long nInstanceWL)
		{
			this.m_nIdentifiantContexte = nIdentifiantContexte;
			this.m_nInstanceWL = nInstanceWL;
		}

		/// <summary>
		/// Pre-increments the counter, so the first id issued is 1 and the second is 2. The table
		/// holds only a WeakReference, so registration does not keep the object alive.
		/// Dictionary.Add would throw on a repeated id, which the counter avoids until it wraps at
		/// long.MaxValue.
		/// </summary>
		private static long __s_nEnregistreObjetNET(object pclObjetNET)
		{
			LiaisonInstance.ms_nNextInstanceID += 1L;
			long nNextInstanceID = LiaisonInstance.ms_nNextInstanceID;
			LiaisonInstance.ms_TabInstance.Add(nNextInstanceID, new WeakReference(pclObjetNET));
			return nNextInstanceID;
		}

		/// <summary>
		/// The context id is reinterpreted as uint without a range check, so -1 reaches bwx as
		/// 4294967295. A zero return from bwx goes to xThrowVMError; any other value returns
		/// silently.
		/// </summary>
		public unsafe static void AppelMethodeStatique(int nIdentifiantContexte, ulong qwIdObjet, uint dwIdCode, int nOptions)
		{
			if (Module1.bwx(Module1.gpclAccesVM, (uint)nIdentifiantContexte, qwIdObjet, dwIdCode, nOptions) == 0)
			{
				LiaisonInstance.xThrowVMError();
			}
		}

		/// <summary>
		/// Returns the VM instance id given to the constructor; nothing in this class changes it
		/// afterwards.
		/// </summary>
		public long nGetInstanceWL()
		{
			long result = this.m_nInstanceWL;
			return result;
		}

		public unsafe static void xThrowVMError()
		{
			// Takes the char pointer produced by bwm for the shared VM access object and hands it
			// straight to ayq; callers reach this only after a VM call returned zero.
			char* pcMessageErreur = Module1.bwm(Module1.gpclAccesVM);
			Module1.ayq(pcMessageErreur);
		}

		public unsafe static void TermVM()
		{
			// Acts on the shared static VM access object, so it affects every caller, not just one
			// instance.
			Module1.bxi(Module1.gpclAccesVM);
		}

		public unsafe static void PrepareAppel()
		{
			// CWDDelegateWL calls this before adding parameters, and calls TermineAppel after the
			// returned value has been read.
			Module1.bxh(Module1.gpclAccesVM);
		}

		public unsafe static void TermineAppel()
		{
			Module1.bxh(Module1.gpclAccesVM);
		}

		public unsafe static object pGetParam(int nIndice)
		{
			// When bwn reports nonzero, the method returns null without reading the parameter.
			if (Module1.bwn(Module1.gpclAccesVM) != 0)
			{
				return null;
			}
			else
			{
			    // Fetches the parameter level for the given index, derives its .NET Type from
			    // bwl's result, and lets azi fill the result by reference; result stays null if
			    // azi leaves it untouched.
			    CSLevel* pclCSLevelParam = Module1.bxd(Module1.gpclAccesVM, nIndice);
			    Type pType = Module1.azg(Module1.bwl(pclCSLevelParam));
				object result = null;
				Module1.azi(ref result, Module1.bwl(pclCSLevelParam), pType, pclCSLevelParam, Module1.bxf(Module1.gpclAccesVM), Module1.bwo(Module1.gpclAccesVM));
				return result;
			}
		}

		private void Destroy()
		{
			// Only stops the GC from running a finalizer for this object; the static tables and
			// identifiers are left unchanged.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Context identifier taken at construction.
		/// </summary>
		private int m_nIdentifiantContexte;

		/// <summary>
		/// VM instance id returned by nGetInstanceWL.
		/// </summary>
		private long m_nInstanceWL;

		/// <summary>
		/// Created empty in the static constructor; it is keyed by a long and holds Factory values.
		/// </summary>
		private static Dictionary<long, Factory> ms_TabClasse;

		/// <summary>
		/// Maps ids from __s_nEnregistreObjetNET to weak references; once an object is collected,
		/// its Target reads null but the entry stays in the table.
		/// </summary>
		private static Dictionary<long, WeakReference> ms_TabInstance;

		/// <summary>
		/// Last id issued; it starts at 0, so registration never hands out 0.
		/// </summary>
		private static long ms_nNextInstanceID;
	}
	/// <summary>
	/// Root value type with virtual conversions, assignments and operators for string, double,
	/// bool, long, int and WDObjet operands. In the base class each of these calls ayq(200019U) and
	/// returns null, 0 or false, so a subclass must override every operation it supports.
	/// </summary>
	public class WDObjet
	{
		/// <summary>
		/// Type code read by callers; WDClasse returns the same value.
		/// </summary>
		public virtual ushort eGetTypeWL()
		{
			ushort result = 37;
			return result;
		}

		/// <summary>
		/// The base version returns null after the ayq call, so callers get no copy unless a
		/// subclass overrides this.
		/// </summary>
		public virtual WDObjet pclGetClone()
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		/// <summary>
		/// Runtime types must match exactly, so a WDObjet and a subclass instance are never equal
		/// even when their values agree. When the types match, the call resolves to
		/// opEgal(WDObjet), which in the base class returns false.
		/// </summary>
		public override bool Equals(object pclObject)
		{
			WDObjet other = null;
			bool result;
			Type type = null;
			Type otherType = null;
			if (pclObject == null)
			{
				return false;
			}
			type = base.GetType();
			otherType = pclObject.GetType();
			if (type != otherType)
			{
				result = false;
			}
			else
			{
				other = (WDObjet)pclObject;
				result = this.opEgal(other);
			}
			return result;
		}

		/// <summary>
		/// Delegates to getString, so on the base class ToString calls ayq and yields null.
		/// </summary>
		public override string ToString()
		{
			string result = this.getString();
			return result;
		}

		/// <summary>
		/// The base class stores nothing for any setValeur overload; each overload only calls ayq
		/// with the same code.
		/// </summary>
		public virtual void setValeur(DateTime t)
		{
			Module1.ayq(200019U);
		}

		public virtual unsafe void setValeur(char* t)
		{
			Module1.ayq(200019U);
		}

		public virtual void setValeur(string t)
		{
			Module1.ayq(200019U);
		}

		public virtual void setValeur(double t)
		{
			Module1.ayq(200019U);
		}

		public virtual void setValeur(bool t)
		{
			Module1.ayq(200019U);
		}

		public virtual void setValeur(long t)
		{
			Module1.ayq(200019U);
		}

		public virtual void setValeur(int t)
		{
			Module1.ayq(200019U);
		}

		public virtual void setValeur(WDObjet t)
		{
			Module1.ayq(200019U);
		}

		/// <summary>
		/// Each getter follows the same pattern: call ayq, then return the type's default (null, 0,
		/// 0L, 0.0 or false).
		/// </summary>
		public virtual string getString()
		{
			Module1.ayq(200019U);
			string result = null;
			return result;
		}

		public virtual int getInt()
		{
			Module1.ayq(200019U);
			int result = 0;
			return result;
		}

		public virtual long getLong()
		{
			Module1.ayq(200019U);
			long result = 0L;
			return result;
		}

		public virtual double getDouble()
		{
			Module1.ayq(200019U);
			double result = 0.0;
			return result;
		}

		public virtual bool getBoolean()
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		/// <summary>
		/// Arithmetic operators return a new WDObjet rather than a primitive; each of the six
		/// operand overloads returns null in the base class.
		/// </summary>
		public virtual WDObjet opPlus(string t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opPlus(double t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opPlus(bool t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opPlus(long t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opPlus(int t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opPlus(WDObjet t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		/// <summary>
		/// Subtraction follows the same pattern, with six overloads each returning null.
		/// </summary>
		public virtual WDObjet opMoins(string t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMoins(double t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMoins(bool t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMoins(long t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMoins(int t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMoins(WDObjet t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		/// <summary>
		/// Multiplication follows the same pattern.
		/// </summary>
		public virtual WDObjet opMult(string t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMult(double t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMult(bool t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMult(long t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMult(int t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMult(WDObjet t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		/// <summary>
		/// Division has the same six operand kinds, declared in a different order; each returns
		/// null here.
		/// </summary>
		public virtual WDObjet opDiv(double t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opDiv(bool t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opDiv(string t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opDiv(long t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opDiv(int t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opDiv(WDObjet t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		/// <summary>
		/// Ordering comparisons return bool; in the base class every overload returns false after
		/// the ayq call, so a greater-than and a less-than test on the same operand can both come
		/// back false.
		/// </summary>
		public virtual bool opSup(double t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSup(bool t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSup(string t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSup(long t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSup(int t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSup(WDObjet t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSupEgal(double t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSupEgal(bool t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSupEgal(string t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSupEgal(long t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSupEgal(int t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opSupEgal(WDObjet t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInf(double t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInf(bool t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInf(string t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInf(long t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInf(int t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInf(WDObjet t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInfEgal(double t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInfEgal(bool t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInfEgal(string t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInfEgal(long t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInfEgal(int t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opInfEgal(WDObjet t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		/// <summary>
		/// Equals relies on the WDObjet overload, so a subclass must override opEgal(WDObjet) for
		/// Equals to return true.
		/// </summary>
		public virtual bool opEgal(double t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgal(bool t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgal(string t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgal(long t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgal(int t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgal(WDObjet t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		/// <summary>
		/// Inequality is a separate virtual, not derived from opEgal, so overriding one does not
		/// change the other.
		/// </summary>
		public virtual bool opDiff(double t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opDiff(bool t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opDiff(string t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opDiff(long t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opDiff(int t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opDiff(WDObjet t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		/// <summary>
		/// Unary operators take no operand and return a WDObjet, null in the base class.
		/// </summary>
		public virtual WDObjet opInc()
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opDec()
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMoinsUnaire()
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		/// <summary>
		/// Modulo follows the same six-overload pattern as division.
		/// </summary>
		public virtual WDObjet opMod(double t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMod(bool t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMod(string t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMod(long t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMod(int t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		public virtual WDObjet opMod(WDObjet t)
		{
			Module1.ayq(200019U);
			WDObjet result = null;
			return result;
		}

		/// <summary>
		/// Prefix test with six operand overloads, each returning false in the base class.
		/// </summary>
		public virtual bool opCommencePar(double t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opCommencePar(bool t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opCommencePar(string t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opCommencePar(long t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opCommencePar(int t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opCommencePar(WDObjet t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		/// <summary>
		/// A second equality family kept apart from opEgal; overriding opEgal does not affect it.
		/// </summary>
		public virtual bool opEgalSouple(double t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalSouple(bool t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalSouple(string t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalSouple(long t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalSouple(int t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalSouple(WDObjet t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		/// <summary>
		/// A third equality family with the same pattern, also independent of opEgal and
		/// opEgalSouple.
		/// </summary>
		public virtual bool opEgalTresSouple(double t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalTresSouple(bool t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalTresSouple(string t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalTresSouple(long t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalTresSouple(int t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		public virtual bool opEgalTresSouple(WDObjet t)
		{
			Module1.ayq(200019U);
			bool result = false;
			return result;
		}

		/// <summary>
		/// Returns a raw unmanaged pointer, null in the base class after the ayq call; callers need
		/// an unsafe context.
		/// </summary>
		public virtual unsafe CAny* _pclGetInternalValue()
		{
			Module1.ayq(200019U);
			CAny* result = null;
			return result;
		}
	}
	/// <summary>
	/// Subclass that overrides only the type code and cloning; every other operation still falls
	/// through to the WDObjet base.
	/// </summary>
	public class WDClasse : WDObjet
	{
		/// <summary>
		/// Returns the same code as the base WDObjet.
		/// </summary>
		public override ushort eGetTypeWL()
		{
			ushort result = 37;
			return result;
		}

		/// <summary>
		/// Unlike the base version, this returns null without calling ayq, so cloning a WDClasse
		/// silently gives null.
		/// </summary>
		public override WDObjet pclGetClone()
		{
			WDObjet result = null;
			return result;
		}
	}
}
