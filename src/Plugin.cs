using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using SharpTalk;
using UnityEngine;

namespace iteratortts;

[BepInPlugin("norletro.iteratiortts", "Iterator TTS", "1.2")]

public class Plugin : BaseUnityPlugin
{
    public static SharpTalk.FonixTalkEngine defaultengine;
    public static SharpTalk.FonixTalkEngine moonengine;
    public static ManualLogSource logger;
    public static Room oracleRoom = null;
    public static string oracleRoomName = "none";
    
    private HarmonyLib.Harmony Harmony = new HarmonyLib.Harmony("norletro.iteratortts.harmony");
	
    void OnEnable()
    {
		defaultengine = new FonixTalkEngine();
		moonengine = new FonixTalkEngine(220, TtsVoice.Betty);
		//logging starts here
		defaultengine.Rate = 220;
		
		logger = Logger;
		
        Logger.LogInfo($"Plugin iterator tts is loaded!");

		//Patch all the hooks and transpilers defined in each class that has the external class with Harmony attributes
        this.Harmony.PatchAll();
		
		// MonoMod hooks are attached separately from the Harmony patches above.
		On.Oracle.ctor += Oracle_ctor;
		On.Oracle.Destroy += Oracle_Destroy;
		
		Logger.LogInfo($"Patched methods");
    }
	
	void Oracle_Destroy(On.Oracle.orig_Destroy orig, Oracle self)
	{
		// Clearing both fields sends later dialogue to the default voice until another Oracle is
		// constructed.
		oracleRoomName = null;
		oracleRoom = null;
		logger.Log(LogLevel.Message, "Oracle_Destroy");
		
		orig(self);
	}
	
	void Oracle_ctor(On.Oracle.orig_ctor orig, Oracle self, AbstractPhysicalObject abstractPhysicalObject, Room room)
	{
		// Records the room of the most recently built Oracle, which Speak uses to pick a voice.
		oracleRoom = room;
		oracleRoomName = room.abstractRoom.name;
		logger.Log(LogLevel.Message, "Oracle_ctor");
		
		orig(self, abstractPhysicalObject, room);
	}
	

	
	
	void OnDisable()
	{
		defaultengine.Dispose();
		moonengine.Dispose();
		this.Harmony.UnpatchAll(this.Harmony.Id);
		On.Oracle.ctor -= Oracle_ctor;
		On.Oracle.Destroy -= Oracle_Destroy;
	}
	
	public static void Speak(string text)
	{
		//wait until any speech in progress has finished
		moonengine.Sync();
		// Both engines are synced so a new line never overlaps one still playing in either voice.
		defaultengine.Sync();
		
		// Uses the second voice in the SL_AI and DM_AI rooms, in HR_AI only while the save has
		// ripMoon set and ripPebbles not set, and for any text tagged BSM:. The HR_AI check needs
		// oracleRoom non-null before reading the save.
		if ((oracleRoomName == "SL_AI" || oracleRoomName == "DM_AI" || (oracleRoomName == "HR_AI" && oracleRoom != null && !oracleRoom.game.GetStorySession.saveState.deathPersistentSaveData.ripPebbles && oracleRoom.game.GetStorySession.saveState.deathPersistentSaveData.ripMoon)) || text.Contains("BSM:"))
		{
			//replace <LINE> with a space, shorten ellipses and strip the speaker prefix
			moonengine.Speak(text.Replace("<LINE>", " ").Replace("...", ".").Replace("BSM:", ""));
		}
		else
		{
			//replace <LINE> with a space, drop ellipses and strip the speaker prefix
			defaultengine.Speak(text.Replace("<LINE>", " ").Replace("...", "").Replace("FP:", ""));
		
		}
		
	}
	
}
