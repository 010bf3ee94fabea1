using System;
using System.IO;
using Xunit;

// The scripts keep static state (instances, the database list, the screen), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Output
{
	/// <summary>
	/// What the action prints to the console.
	/// </summary>
	public static string Of(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
