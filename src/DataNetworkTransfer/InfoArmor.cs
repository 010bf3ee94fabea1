namespace DataNetworkTransfer
{
	/// <summary>
	/// One armour the player owns.
	/// </summary>
	public class InfoArmor
	{
		public int level;
		public int durability;
	}
}
