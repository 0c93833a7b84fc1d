// Plain stand-in for the StartApp ad SDK, which cannot run here: one interstitial, loaded, shown
// as a line on standard output, and closed by the back key.
using System;

namespace StartApp {
	public static class StartAppWrapper {
		static bool loaded, showing;

		public static void loadAd() {
			loaded = true;
		}

		public static void showAd() {
			if (loaded) {
				loaded = false;
				showing = true;
				Console.WriteLine("StartApp shows an interstitial ad");
			}
		}

		/// <summary>Closes a showing ad and returns true; with none, returns false.</summary>
		public static bool onBackPressed(string gameObjectName) {
			bool closed = showing;
			showing = false;
			return closed;
		}
	}
}
