// Stand-in for the Chartboost SDK, an ad service that can't be had here: a location has an
// interstitial once cacheInterstitial asked for one there; showing it prints one line and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public static class CBLocation
	{
		public const string MainMenu = "Main Menu";
		public const string GameLoopEnd = "Game Loop End";
	}

	public static class Chartboost
	{
		static HashSet<string> cached = new HashSet<string>();

		public static bool hasInterstitial(string location) => cached.Contains(location);

		public static void cacheInterstitial(string location) => cached.Add(location);

		public static void showInterstitial(string location)
		{
			if (cached.Remove(location)) Engine.Print("Chartboost interstitial at " + location);
		}
	}
}
