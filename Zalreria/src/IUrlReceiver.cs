/*
 * Callback interface receiving a single URL string from its caller.
 */
namespace Zalreria
{
	public interface IUrlReceiver{
		void OnUrlReceived(string url); 
	}
}
