// Stand-in for the Soomla store's VirtualCurrency; the game sells none.
namespace Soomla.Store
{
	public class VirtualCurrency
	{
	}
}
