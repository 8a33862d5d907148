/*
 * Wraps one speech synthesizer made in the constructor. Rate reads and sets its speed. PlayAsync
 * speaks the given text and PlayAsyncTest speaks the fixed test sentence, both without waiting.
 */
using System;
using System.Speech.Synthesis;
namespace TeltaBex
{
	public class SoundSpeech
	{
		
		private SpeechSynthesizer synthesizer;
		string testSentence = "语音播报测试";
		
		// The synthesizer's rate, -10 (slowest) to 10 (fastest).
		public int Rate
		{
			get { return synthesizer.Rate; }
			set { synthesizer.Rate = value; }
		}
		
		public void PlayAsync(string str)
		{
			synthesizer.SpeakAsync(str);
		}
		
		public void PlayAsyncTest()
		{
			synthesizer.SpeakAsync(testSentence);
		}
		
		public SoundSpeech()
		{
			synthesizer = new SpeechSynthesizer();
		}
	}
}
