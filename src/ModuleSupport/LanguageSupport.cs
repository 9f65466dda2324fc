/*
 * Runs once when the module loads: bsu is called on a LanguageSupport on the stack, then bsw, and
 * the finally makes sure bsv runs even when bsw throws.
 */
using System;
using System.Runtime.CompilerServices;

namespace ModuleSupport
{
	internal struct LanguageSupport
	{
		private int m_gcMessage;
	}

	internal class Progress
	{
		internal enum State
		{
			NotStarted,
			Started,
			Finished
		}
	}

	internal class ThisModule
	{
		// The module constructor of a mixed assembly.
		[ModuleInitializer]
		internal static unsafe void Initialize()
		{
			LanguageSupport languageSupport;
			Module1.bsu(&languageSupport);
			try
			{
				Module1.bsw(&languageSupport);
			}
			finally
			{
				Module1.bsv(&languageSupport);
			}
		}
	}
}

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler recognizes this attribute by its full name, so declaring it here lets
	/// Initialize be marked.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}
