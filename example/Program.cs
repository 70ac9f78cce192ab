/*
 * Enables the plugin by reflection, creates an Oracle in the room named by the first argument,
 * shows each stdin line as dialog, then destroys it and disables.
 */
using System.Reflection;
using iteratortts;

var plugin = new Plugin();
void Call(string name) => typeof(Plugin).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, null);

Call("OnEnable");
var oracle = new Oracle(new(), new Room { abstractRoom = { name = args.FirstOrDefault() }, game = { GetStorySession = { saveState = { deathPersistentSaveData = { ripMoon = args.Contains("ripMoon"), ripPebbles = args.Contains("ripPebbles") } } } } });
var box = new HUD.DialogBox();
while (Console.ReadLine() is { } line)
	box.NewMessage(line, 0, 0, 0);
oracle.Destroy();
Call("OnDisable");
