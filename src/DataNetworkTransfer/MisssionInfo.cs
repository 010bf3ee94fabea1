namespace DataNetworkTransfer
{
	/// <summary>
	/// A mission on the map: its battle, its icon and the position it stands at.
	/// </summary>
	public class MisssionInfo
	{
		public int battleInfoID;
		public byte iconID;
		public byte idPosition;

		public void RecheckID()
		{
			// A battle id below 0 names no battle, so it is set back to the first one.
			if (battleInfoID < 0)
			{
				battleInfoID = 0;
			}
		}
	}
}
