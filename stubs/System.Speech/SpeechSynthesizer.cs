// Stand-in for the .NET Framework's System.Speech.Synthesis.SpeechSynthesizer, whose engine is
// Windows' own and which Mono lacks. It holds only the members TeltaBex.SoundSpeech calls and
// speaks through espeak-ng's Mandarin voice.
using System.Diagnostics;
using System.Threading.Tasks;

namespace System.Speech.Synthesis
{
	public class SpeechSynthesizer
	{
		private readonly object queueLock = new object();
		private Task lastPrompt = Task.FromResult(0);
		
		// -10 to 10; 0 is espeak-ng's own speed of 175 words a minute, each step of 10 halves or doubles it.
		public int Rate { get; set; }
		
		// Returns at once; the prompts are spoken one after another, in the order given.
		public void SpeakAsync(string textToSpeak)
		{
			int wordsPerMinute = (int)(175 * Math.Pow(2, Rate / 10.0));
			lock (queueLock)
				lastPrompt = lastPrompt.ContinueWith(t => Speak(textToSpeak, wordsPerMinute));
		}
		
		private static void Speak(string text, int wordsPerMinute)
		{
			ProcessStartInfo start = new ProcessStartInfo("espeak-ng", "-v cmn-latn-pinyin -s " + wordsPerMinute + " \"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
			start.UseShellExecute = false;
			using (Process espeak = Process.Start(start))
				espeak.WaitForExit();
		}
	}
}
