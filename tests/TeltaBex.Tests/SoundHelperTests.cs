using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using GlobalParams;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TeltaBex.Tests
{
	// What reaches the sound device: HOME points ALSA at a file device that appends it all to a raw file,
	// a new one for each test, named in the file "take" when the device opens, so that a clip an earlier
	// test left playing is not heard in the next.
	// Mono's SoundPlayer writes a clip out only when its device is collected, once the next clip has
	// begun, so each clip a test listens for has another queued after it.
	static class Device
	{
		static readonly string folder = Path.Combine(Path.GetTempPath(), "teltabex-capture-" + Process.GetCurrentProcess().Id);
		static readonly string take = Path.Combine(folder, "take");
		public static readonly string SoundFolder = Path.Combine(GlobalStatic.AppStartPath, GlobalStatic.soundpathju);
		static string raw;
		static int takes;
		
		static Device()
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, ".asoundrc"), "pcm.!default { type file; slave.pcm \"null\"; file \"| cat >> $(cat " + take + ")\"; format \"raw\" }\n");
			Environment.SetEnvironmentVariable("HOME", folder);
		}
		
		public static void Clear()
		{
			raw = Path.Combine(folder, "out" + ++takes + ".raw");
			File.WriteAllBytes(raw, new byte[0]);
			File.WriteAllText(take, raw);
		}
		
		// True once the samples have reached the device in one piece.
		public static bool Heard(byte[] samples)
		{
			for (int wait = 0; wait < 300; wait++, Thread.Sleep(100))
			{
				GC.Collect();
				GC.WaitForPendingFinalizers();
				byte[] heard = File.ReadAllBytes(raw);
				for (int i = 0; i + samples.Length <= heard.Length; i++)
				{
					int n = 0;
					while (n < samples.Length && heard[i + n] == samples[n])
						n++;
					if (n == samples.Length)
						return true;
				}
			}
			return false;
		}
		
		// The middle half of a clip's samples: Mono's SoundPlayer leaves off the end of a clip.
		public static byte[] Clip(string name)
		{
			byte[] samples = File.ReadAllBytes(Path.Combine(SoundFolder, name + ".wav")).Skip(44).ToArray();
			return samples.Skip(samples.Length / 4).Take(samples.Length / 2).ToArray();
		}
		
		// What espeak-ng's Mandarin voice says for the text at that many words a minute.
		public static byte[] Speech(string text, int wordsPerMinute)
		{
			string wav = Path.Combine(folder, "speech.wav");
			using (Process espeak = Process.Start("espeak-ng", "-v cmn-latn-pinyin -s " + wordsPerMinute + " -w " + wav + " \"" + text + "\""))
				espeak.WaitForExit();
			return File.ReadAllBytes(wav).Skip(44).ToArray();
		}
	}
	
	public class SoundHelperTests : IDisposable
	{
		readonly SoundHelper helper;
		
		public SoundHelperTests()
		{
			GlobalStatic.SoundType = 0;
			GlobalStatic.SoundSpeed = 0;
			Device.Clear();
			helper = new SoundHelper();
		}
		
		public void Dispose()
		{
			helper.StopPlay();
		}
		
		string[] Queued()
		{
			var queue = (ConcurrentQueue<string>)typeof(SoundHelper).GetField("soundQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(helper);
			return queue.Select(Path.GetFileNameWithoutExtension).ToArray();
		}
		
		[Fact]
		public void ReceivedMoneyQueuesOneClipPerNumeral()
		{
			helper.PlayReceiveMoney(10005.5m);
			Assert.Equal(new[] { "壹", "万", "零", "伍", "元", "伍", "零" }, Queued());
		}
		
		[Fact]
		public void PlaySoundQueuesOnlyAShippedClip()
		{
			Assert.True(helper.PlaySound("元"));
			Assert.False(helper.PlaySound("圆"));
			Assert.Equal(new[] { "元" }, Queued());
		}
		
		[Fact]
		public void PlaySoundTestOfTypeZeroQueuesTheClipWhateverTheSetting()
		{
			GlobalStatic.SoundType = 1;
			helper.PlaySoundTest("万", 0, 5);
			Assert.Equal(new[] { "万" }, Queued());
		}
		
		[Fact]
		public void StartPlayPlaysTheQueueUntilStopPlayAndAgainAfter()
		{
			helper.PlaySound("壹");
			helper.PlaySound("万");
			helper.PlaySound("零");
			helper.StartPlay();
			Assert.True(Device.Heard(Device.Clip("壹")));
			Assert.True(Device.Heard(Device.Clip("万")));
			helper.StopPlay();
			helper.PlaySound("元");
			helper.PlaySound("零");
			Thread.Sleep(1000);
			Assert.Equal(new[] { "元", "零" }, Queued());
			Device.Clear();
			helper.StartPlay();
			Assert.True(Device.Heard(Device.Clip("元")));
		}
		
		[Fact]
		public void AClipGoneByItsTurnIsLoggedAndTheNextPlays()
		{
			string gone = "gone" + Guid.NewGuid().ToString("N");
			string sound = Device.SoundFolder;
			File.Copy(Path.Combine(sound, "壹.wav"), Path.Combine(sound, gone + ".wav"));
			Assert.True(helper.PlaySound(gone));
			File.Delete(Path.Combine(sound, gone + ".wav"));
			helper.PlaySound("亿");
			helper.PlaySound("零");
			helper.StartPlay();
			Assert.True(Device.Heard(Device.Clip("亿")));
			Assert.Contains(Directory.GetFiles(Path.Combine(GlobalStatic.AppStartPath, "log")), log => File.ReadAllText(log).Contains(gone + ".wav"));
		}
		
		[Fact]
		public void SpeechModeSpeaksTextAndAmountAtSoundSpeed()
		{
			GlobalStatic.SoundType = 1;
			GlobalStatic.SoundSpeed = 10; // espeak-ng's 350 words a minute
			Assert.True(helper.PlaySound("收款"));
			Assert.True(Device.Heard(Device.Speech("收款", 350)));
			helper.PlayReceiveMoney(12.5m);
			Assert.True(Device.Heard(Device.Speech("12.5", 350)));
			Assert.Empty(Queued());
		}
		
		[Fact]
		public void PlaySoundTestOfOtherTypeSpeaksTheTestSentenceAtItsSpeed()
		{
			helper.PlaySoundTest("万", 1, -10); // 87 words a minute
			Assert.True(Device.Heard(Device.Speech("语音播报测试", 87)));
			Assert.Empty(Queued());
		}
	}
}
