/*
 * Plays prompt sounds either through a speech object or by queuing wave files from a sound
 * directory and playing them one at a time on a background thread. The play methods choose the
 * route from the global sound type: nonzero speaks the text, while zero enqueues file paths that
 * exist and sets a shared signal. The thread built by StartPlay waits on that signal whenever the
 * queue is empty, then plays each dequeued file synchronously. StopPlay sets a stop flag, wakes
 * the thread and aborts it, and StartPlay must run before any queued file is heard.
 */
using System;
using System.IO;
using System.Media;
using System.Threading;
using System.Collections.Concurrent;
namespace TeltaBex
{
	public class SoundHelper
	{
		
		private Thread playThread;
		
		/// <summary>
		/// Set after each enqueue and by StopPlay; the play loop resets it after waking, so it
		/// blocks again once the queue drains.
		/// </summary>
		private ManualResetEvent playSignal;
		
		private ConcurrentQueue<string> soundQueue;
		SoundSpeech soundSpeech;
		string soundExtension = ".wav";
		
		private string soundDirectory;
		private bool stopRequested = false;
		
		public void StartPlay()
		{
			stopRequested = false;
			if (playThread == null)
			{
				SoundPlayer sp = new SoundPlayer();
				playThread = new Thread(delegate()
				                       {
				                       	while (true)
				                       	{
				                       		try{
				                       			// The thread blocks only while the queue is empty,
				                       			// so files queued back to back play without waiting
				                       			// on the signal.
				                       			if (soundQueue.IsEmpty)
				                       			{
				                       				playSignal.WaitOne();
				                       				playSignal.Reset();
				                       			}
				                       			// Checked after waking, so the Set from StopPlay
				                       			// ends the loop before another file is dequeued.
				                       			if (stopRequested)break;
				                       			string soundPath = "";
				                       			if (soundQueue.TryDequeue(out soundPath))
				                       			{
				                       				sp.SoundLocation = soundPath;
				                       				sp.PlaySync();
				                       			}
				                       		}catch(Exception ex){
				                       			LogFileHelper.LoggerManagerHelp.AddInfo(GlobalParams.GlobalStatic.PlayFailedMessage,ex);
				                       			// The failed player is replaced so later files still
				                       			// play after an error.
				                       			try{
				                       				sp.Stop();
				                       				sp = null;
				                       				sp = new SoundPlayer();
				                       			}catch{}
				                       		}
				                       	}
				                       });
				playThread.IsBackground = true;
				playThread.Start();
			}
		}
		
		public bool PlaySound(string str)
		{
			if (GlobalParams.GlobalStatic.SoundType != 0)
			{
				soundSpeech.Rate = GlobalParams.GlobalStatic.SoundSpeed;
				soundSpeech.PlayAsync(str);
				return true;
			}
			string soundPath = Path.Combine(soundDirectory, str+soundExtension);
			
			if (File.Exists(soundPath))
			{
				soundQueue.Enqueue(soundPath);
				playSignal.Set();
				return true;
			}
			return false;
		}
		
		public void PlayReceiveMoney(decimal _money)
		{
			if (GlobalParams.GlobalStatic.SoundType != 0)
			{
				soundSpeech.Rate = GlobalParams.GlobalStatic.SoundSpeed;
				soundSpeech.PlayAsync(_money.ToString());
				return;
			}
			
			string str = string.Empty;
			// Each character of the converted amount becomes its own file name, and any character
			// with no matching file is skipped; the signal is set once after everything is queued.
			char[] moneySplit = (new ConvertMoney().ConvertSum(_money)+soundExtension).ToCharArray();
			for (int i = 0;i < moneySplit.Length ;i ++ )
			{
				char c = moneySplit[i];
				str = Path.Combine(soundDirectory, c + soundExtension);
				if (File.Exists(str))soundQueue.Enqueue(str);
			}
			playSignal.Set();
		}
		
		public void PlaySoundTest(string str,int type,int speed)
		{
			if (type != 0)
			{
				soundSpeech.Rate = speed;
				soundSpeech.PlayAsyncTest();
			}
			else
			{
				string soundPath = Path.Combine(soundDirectory, str+soundExtension);
				if(File.Exists(soundPath))
				{
					soundQueue.Enqueue(soundPath);
					playSignal.Set();
				}
			}
		}
		
		public void StopPlay()
		{
			try
			{
				stopRequested = true;
				playSignal.Set();
				try{
					playThread.Abort();
				}catch{}
				// Clearing the field lets a later StartPlay create a new thread.
				playThread = null;
			}
			catch(Exception ex)
			{
				LogFileHelper.LoggerManagerHelp.AddWarn(GlobalParams.GlobalStatic.StopFailedMessage,ex);
			}
		}
		
		public SoundHelper()
		{
			soundQueue = new ConcurrentQueue<string>();
			soundSpeech = new SoundSpeech();
			// Created signaled, so the first loop pass does not block.
			playSignal = new ManualResetEvent(true);
			soundDirectory = Path.Combine(GlobalParams.GlobalStatic.AppStartPath,GlobalParams.GlobalStatic.soundpathju);
		}
	}
}
