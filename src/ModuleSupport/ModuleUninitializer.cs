/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the app domain unloads
 * or the process exits. AddHandler prepares each delegate and pushes it under a static lock, and
 * the unload routine walks the stack under that same lock. The most recently added handler
 * therefore runs first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace ModuleSupport
{
	internal class ModuleUninitializer : Stack
	{
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
				RuntimeHelpers.PrepareDelegate(handler);
				this.Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			// One handler is subscribed to both events, so the stack is walked whenever either
			// event is raised.
			EventHandler eventHandler = new EventHandler(this.SingletonDomainUnload);
			AppDomain.CurrentDomain.DomainUnload += eventHandler;
			AppDomain.CurrentDomain.ProcessExit += eventHandler;
		}

		[PrePrepareMethod]
		[SecurityCritical]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
				IEnumerator enumerator = this.GetEnumerator();
				try
				{
					// Stack enumerates from the top: after adding A and then B, B is called before
					// A. A handler that throws ends the walk, and the finally blocks still release
					// the lock.
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current)(source, arguments);
					}
				}
				finally
				{
					IDisposable disposable;
					if ((disposable = (enumerator as IDisposable)) != null)
					{
						disposable.Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(ModuleUninitializer.@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			// Runs once per domain, so every AddHandler call goes through the same instance and
			// the same lock object.
			ModuleUninitializer.@lock = new object();
			ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
		}
	}
}
