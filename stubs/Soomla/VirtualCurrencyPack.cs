// Stand-in for the Soomla store's VirtualCurrencyPack; the game sells none.
namespace Soomla.Store
{
	public class VirtualCurrencyPack
	{
	}
}
