/*
 * Binds a stored pair of VM object and method identifiers to .NET events. AttachWL records the
 * pair, AddHandlerToEvent subscribes whatever GetDelegate returns, and ExecuteDelegateEvents
 * pushes sender and event args as two parameters before running the bound method.
 */
using System;
using System.Threading;
using System.Reflection;

namespace WLangage.Runtime
{
	public class CWDDelegateWL
	{
		static CWDDelegateWL()
		{
			CModuleInit.CheckInit();
		}

		public void AttachWL(IntPtr nObjectID, IntPtr nMethodID)
		{
			this.m_nObjectID = nObjectID;
			this.m_nMethodID = nMethodID;
		}

		public void AddHandlerToEvent(object EventSource, string sEvent)
		{
			Type type = null;
			EventInfo eventInfo = null;
			object handler = null;
			type = EventSource.GetType();
			if (type == null)
			{
				return;
			}
			eventInfo = type.GetEvent(sEvent);
			if (eventInfo == null)
			{
				return;
			}
			handler = this.GetDelegate();
			if (handler == null)
			{
				return;
			}
			// The base GetDelegate returns null, so this line is only reached when an override
			// supplies a delegate; a delegate whose type does not match the event's handler type
			// makes AddEventHandler throw ArgumentException.
			eventInfo.AddEventHandler(EventSource, (Delegate)handler);
		}

		protected void Enter()
		{
			Monitor.Enter(this);
		}

		protected void PrepareAppel(int nNbrParam)
		{
			LiaisonInstance.PrepareAppel();
		}

		protected void AddParam(object oVal)
		{
			LiaisonInstance.AddParam(oVal);
		}

		unsafe protected object ExecuteDelegate(Type pType)
		{
			object result = null;
			// In a 64-bit process ToInt32 throws OverflowException if a stored identifier lies
			// outside the Int32 range. When cal returns zero, xThrowVMError runs before the
			// returned value is read.
			if (Module1.cal(Module1.gpclAccesVM, (uint)this.m_nObjectID.ToInt32(), (uint)this.m_nMethodID.ToInt32()) == 0)
			{
				LiaisonInstance.xThrowVMError();
			}
			result = LiaisonInstance.pGetReturnedValue(pType);
			LiaisonInstance.TermineAppel();
			return result;
		}

		protected void ExecuteDelegateEvents(object src, EventArgs args)
		{
			this.PrepareAppel(2);
			this.AddParam(src);
			this.AddParam(args);
			this.ExecuteDelegate(null);
		}

		protected void Exit()
		{
			Monitor.Exit(this);
		}

		public virtual object GetDelegate()
		{
			object result = null;
			return result;
		}

		private IntPtr m_nObjectID;

		private IntPtr m_nMethodID;
	}
}
