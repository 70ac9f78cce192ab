// Stand-in for the BepInEx loader and Unity.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}
}

namespace BepInEx
{
	public class BepInPlugin(string GUID, string Name, string Version) : Attribute
	{
		public readonly string Name = Name;
	}

	public class BaseUnityPlugin : UnityEngine.MonoBehaviour
	{
		protected Logging.ManualLogSource Logger => new(GetType().GetCustomAttribute<BepInPlugin>().Name);
	}
}

namespace BepInEx.Logging
{
	public enum LogLevel
	{
		Message,
		Info
	}

	public class ManualLogSource(string source)
	{
		public void LogInfo(object data) => Log(LogLevel.Info, data);

		/// <summary>
		/// Prints straight to the console, whereas real BepInEx hands entries to log listeners.
		/// </summary>
		public void Log(LogLevel level, object data) => Console.WriteLine($"[{level}:{source}] {data}");
	}
}
