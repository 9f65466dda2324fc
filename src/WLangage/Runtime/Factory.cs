/*
 * Declares a delegate type that produces an object from a given LiaisonInstance.
 */
namespace WLangage.Runtime
{
	public delegate object Factory(LiaisonInstance instance);
}
