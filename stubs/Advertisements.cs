// Stands in for Unity's ad service (UnityEngine.Advertisements): it shows nothing real. It keeps whether
// the banner shows and where, and which full-screen ads it was asked to show.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static string banner;
		public static List<string> shown = new List<string>();

		public static void ShowBanner(string position) { banner = position; }
		public static void HideBanner() { banner = null; }
		public static void Show(string placement) { shown.Add(placement); }
	}
}
