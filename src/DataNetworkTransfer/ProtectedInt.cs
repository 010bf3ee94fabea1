namespace DataNetworkTransfer
{
	/// <summary>
	/// An int read from text, as a stored amount of money is.
	/// </summary>
	public struct ProtectedInt
	{
		int value;

		public static ProtectedInt Parse(string text)
		{
			ProtectedInt result;
			result.value = int.Parse(text);
			return result;
		}

		public static explicit operator int(ProtectedInt protectedInt)
		{
			return protectedInt.value;
		}
	}
}
