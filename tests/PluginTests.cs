/*
 * Checks the plugin against the stubbed game and speech classes: the plugin is enabled once by
 * reflection, and Spoken reads back which voice the stub engine printed for a dialog line.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using HUD;
using iteratortts;
using Xunit;

namespace tests;

public class PluginTests
{
	readonly StringWriter output = new();

	static readonly Plugin plugin = new();

	static void Call(string name) => typeof(Plugin).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, null);

	/// <summary>
	/// Runs once, so every test shares this plugin and its hooks.
	/// </summary>
	static PluginTests() => Call("OnEnable");

	public PluginTests() => Console.SetOut(output);

	static Oracle OracleIn(string name, bool ripMoon = false, bool ripPebbles = false) =>
		new(new(), new Room { abstractRoom = { name = name }, game = { GetStorySession = { saveState = { deathPersistentSaveData = { ripMoon = ripMoon, ripPebbles = ripPebbles } } } } });

	string Spoken(string line, Oracle oracle = null)
	{
		output.GetStringBuilder().Clear();
		new DialogBox().NewMessage(line, 0, 0, 0);
		oracle?.Destroy();
		// Takes the first "voice: text" line printed by the speech stub, or an empty string if
		// none was printed.
		return Regex.Match(output.ToString(), "(Paul|Betty): .*").Value;
	}

	[Fact]
	public void NewMessageLingers50()
	{
		var box = new DialogBox();
		box.NewMessage("Hello", 0, 0, 7);
		// The stub alone would store 7, so the expected 50 comes from the plugin.
		Assert.Equal(50, box.CurrentMessage.linger);
	}

	[Fact]
	public void OracleRoomPicksTheVoiceUntilDestroyed()
	{
		Assert.Equal("Betty: Hello", Spoken("Hello", OracleIn("SL_AI")));
		Assert.Equal("Paul: Hello", Spoken("Hello"));
		Call("OnDisable");
		Call("OnEnable");
		Spoken("a", OracleIn("SL_AI"));
		// Output holds only the last call, so hooks attached twice would raise this count.
		Assert.Equal(2, Regex.Matches(output.ToString(), "Betty|Destroy").Count);
	}

	[Fact]
	public void VoiceRulesAndTextCleaning()
	{
		Assert.Equal("Betty: a", Spoken("a", OracleIn("DM_AI")));
		Assert.Equal("Betty: a", Spoken("a", OracleIn("HR_AI", true)));
		Assert.Equal("Paul: a", Spoken("a", OracleIn("HR_AI", true, true)));
		Assert.Equal("Paul: a", Spoken("a", OracleIn("HR_AI")));
		// The BSM prefix is stripped, "..." becomes "." and <LINE> becomes a space, while the FP
		// case drops the dots.
		Assert.Equal("Betty: Hi. one", Spoken("BSM:Hi...<LINE>one", OracleIn("SS_AI")));
		Assert.Equal("Paul: Hi one", Spoken("FP:Hi...<LINE>one"));
	}
}
