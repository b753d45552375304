/*
 * Tests the console program loaded as assembly "pi" by calling its entry point with argument
 * arrays. Its printed output is captured in a StringWriter. The tests check the usage line, digits
 * printed to the console, and digits written to a file.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

public class PiTests
{
	// Runs the program's own Main with the arguments a user types and returns what it printed.
	private static string Run(params string[] args) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Assembly.Load("pi").EntryPoint.Invoke(null, new object[] { args });
		return output.ToString();
	}

	[Fact]
	public void NoArgumentsPrintsUsage() {
		Assert.Equal("usage: pi #DIGITS [FILE]" + Environment.NewLine, Run());
	}

	[Fact]
	public void PrintsDigitsOnTheConsole() {
		// The expected text for 50 is 51 characters long: a leading 0, then the digits.
		Assert.Equal("031415926535897932384626433832795028841971693993751" + Environment.NewLine, Run("50"));
	}

	[Fact]
	public void WritesDigitsIntoFile() {
		string file = Path.GetTempFileName();
		Run("6", file);
		// The same pattern holds here: asking for 6 gives seven characters, "0314159".
		Assert.Equal("0314159" + Environment.NewLine, File.ReadAllText(file));
		File.Delete(file);
	}
}
