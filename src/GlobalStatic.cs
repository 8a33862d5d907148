using System;

namespace GlobalParams
{
	public static class GlobalStatic
	{
		// The folder the program starts from; the clips lie in its soundpathju folder.
		public static string AppStartPath = AppDomain.CurrentDomain.BaseDirectory;
		public static string soundpathju = "sound";
		
		// 0 plays one clip per numeral, any other value speaks; SoundSpeed is the speech rate.
		public static int SoundType;
		public static int SoundSpeed;
		
		// Log messages; their text is not given here.
		public static string PlayFailedMessage;
		public static string StopFailedMessage;
	}
}
