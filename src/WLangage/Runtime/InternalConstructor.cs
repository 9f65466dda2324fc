/*
 * Declares a public class InternalConstructor that has no members.
 */
namespace WLangage.Runtime
{
	public class InternalConstructor
	{
	}
}
