using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part for the game's scenes. Arguments: the scene to load (SplashScene
/// when none) and the seconds to run (10 when none).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.LoadScene(args.Length > 0 ? args[0] : "SplashScene");
		float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 10;
		// Frames are paced in real time, as on a phone, so that background downloads can finish.
		var clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			Host.Frame();
			Thread.Sleep(1000 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60));
		}
	}
}
