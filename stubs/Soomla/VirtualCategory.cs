// Stand-in for the Soomla store's VirtualCategory: a named group of goods.
using System.Collections.Generic;

namespace Soomla.Store
{
	public class VirtualCategory
	{
		public VirtualCategory(string name, List<string> goodItemIds)
		{
		}
	}
}
