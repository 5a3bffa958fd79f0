/*
 * Runs the example on three scripted input lines and matches its printed changes: the eat button
 * toggles, and the unknown method is reported.
 */
using System;
using System.IO;
using Xunit;

public class ExampleTests {

	[Fact]
	public void ExamplePrintsWhatEachLineChanges () {
		Console.SetIn (new StringReader ("Hero>EatZone\nHero.nothing\nHero<EatZone\n"));
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Program.Main ();
		Assert.Matches ("EatButton: off -> on\n(.*\n)*no such object, method or collider: Hero.nothing\n(.*\n)*EatButton: on -> off\n", output.ToString ());
	}
}
