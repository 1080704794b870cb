// Stand-in for the Chartboost SDK (ChartboostSDK, beside CBEnums in src/): no network. Caching an
// interstitial at a location makes one ready there; showing prints it and uses it up, or prints that
// none is cached.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) {
			this.name = name;
		}

		public override string ToString() {
			return name;
		}
	}

	public static class Chartboost {
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		static Chartboost() {
			Engine.Resetting += cached.Clear;
		}

		public static void cacheInterstitial(CBLocation location) {
			Debug.Log("[Chartboost] interstitial cached at " + location);
			cached.Add(location);
		}

		public static void showInterstitial(CBLocation location) {
			Debug.Log(cached.Remove(location) ? "[Chartboost] interstitial shown at " + location : "[Chartboost] no interstitial cached at " + location);
		}
	}
}
