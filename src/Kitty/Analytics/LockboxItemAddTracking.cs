/*
 * Labels inventory additions from a lockbox collect as Lockbox and Collect.
 */
namespace Kitty.Analytics
{
	public class LockboxItemAddTracking : InventoryItemAddTracking
	{
		public LockboxItemAddTracking(string itemId, int itemQuantity) : base(itemId, itemQuantity, "Lockbox", "Collect", string.Empty)
		{
		}
	}
}
