// Stand-in for SharpTalk, speaking through espeak-ng.
using System;
using System.Diagnostics;

namespace SharpTalk;

public enum TtsVoice
{
	Paul,
	Betty
}

public class FonixTalkEngine(int rate = 200, TtsVoice voice = TtsVoice.Paul)
{
	static int spoken;
	Process speech;

	public int Rate = rate;

	public void Speak(string text)
	{
		Console.WriteLine($"{voice}: {text}");
		// Writes a numbered WAV through espeak-ng rather than playing DECtalk audio.
		speech = Process.Start(new ProcessStartInfo("espeak-ng", $"-s {Rate} -v {(voice == TtsVoice.Betty ? "en+f3" : "en")} -w tts-{++spoken}-{voice}.wav") { UseShellExecute = false, RedirectStandardInput = true });
		speech.StandardInput.Write(text);
		speech.StandardInput.Close();
	}

	public void Sync() => speech?.WaitForExit();

	public void Dispose() => Sync();
}
