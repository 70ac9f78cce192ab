/*
 * Harmony patches on DialogBox lengthen how long each new message lingers and, when the box
 * advances to a message, pass its text to Plugin.Speak for speech.
 */
using System;
namespace iteratortts;

using HarmonyLib;
using HUD;

[HarmonyPatch(typeof(DialogBox), "NewMessage", new Type[]
	{
		typeof(String),
		typeof(float),
		typeof(float),
		typeof(int)
	})]
	class NewMessagePatch
	{
		static void Prefix(String text, float xOrientation, float yPos, ref int extraLinger)
		{
			// The ref parameter lets this prefix replace the caller's value before the original
			// method runs.
			extraLinger = 50;
		}
		static void Postfix(String text, float xOrientation, float yPos, int extraLinger, DialogBox __instance)
		{
			Plugin.logger.LogInfo("added new message to dialogue box");
		}
	}
	
	[HarmonyPatch(typeof(DialogBox), "InitNextMessage")]
	class InitNextMessagePatch
	{
	
		static void Postfix(DialogBox __instance)
		{
			// Speak first waits for any speech in progress to finish.
			Plugin.Speak(__instance.CurrentMessage.text);
			Plugin.logger.LogInfo("tts via InitNextMessage()");
		}
	}
