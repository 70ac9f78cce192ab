// Stand-in for the game's types and MonoMod's On.Oracle hooks.
using System;
using System.Collections.Generic;

namespace HUD
{
	public class DialogBox
	{
		public class Message
		{
			public string text;
			public int linger;
		}

		readonly Queue<Message> messages = new();
		public Message CurrentMessage;

		public void NewMessage(string text, float xOrientation, float yPos, int extraLinger)
		{
			messages.Enqueue(new Message { text = text, linger = extraLinger });
			InitNextMessage();
		}

		public void InitNextMessage()
		{
			CurrentMessage = messages.Dequeue();
			Console.WriteLine($"{CurrentMessage.text} (linger {CurrentMessage.linger})");
		}
	}
}

namespace On
{
	public static class Oracle
	{
		public delegate void orig_ctor(global::Oracle self, AbstractPhysicalObject abstractPhysicalObject, Room room);
		public delegate void orig_Destroy(global::Oracle self);

		public static Action<orig_ctor, global::Oracle, AbstractPhysicalObject, Room> ctor;
		public static Action<orig_Destroy, global::Oracle> Destroy;
	}
}

public class AbstractPhysicalObject
{
}

public class Oracle
{
	/// <summary>
	/// Hooks get an orig that does nothing, whereas the game's orig runs the real constructor or
	/// Destroy body.
	/// </summary>
	public Oracle(AbstractPhysicalObject abstractPhysicalObject, Room room) => On.Oracle.ctor?.Invoke((self, o, r) => { }, this, abstractPhysicalObject, room);

	public void Destroy() => On.Oracle.Destroy?.Invoke(self => { }, this);
}

public class Room
{
	public AbstractRoom abstractRoom = new();
	public Game game = new();
}

public class AbstractRoom
{
	public string name;
}

public class Game
{
	public StoryGameSession GetStorySession = new();
}

public class StoryGameSession
{
	public SaveState saveState = new();
}

public class SaveState
{
	public DeathPersistentSaveData deathPersistentSaveData = new();
}

public class DeathPersistentSaveData
{
	public bool ripPebbles, ripMoon;
}
