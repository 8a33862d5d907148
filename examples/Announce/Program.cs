using System;
using System.Globalization;
using GlobalParams;
using TeltaBex;

namespace Announce
{
	// Announce.exe AMOUNT [SOUNDTYPE]: prints the amount in capitals and announces it until Enter is pressed.
	class Program
	{
		static void Main(string[] args)
		{
			decimal amount = decimal.Parse(args[0], CultureInfo.InvariantCulture);
			if (args.Length > 1)
				GlobalStatic.SoundType = int.Parse(args[1]);
			Console.WriteLine(new ConvertMoney().ConvertSum(amount));
			
			SoundHelper soundHelper = new SoundHelper();
			soundHelper.StartPlay();
			soundHelper.PlayReceiveMoney(amount);
			Console.ReadLine();
			soundHelper.StopPlay();
		}
	}
}
