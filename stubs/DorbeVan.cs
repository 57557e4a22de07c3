// Stand-in for the ad SDK (DorbeVan): shows no ad; each banner call prints a line.
using UnityEngine;

public static class DorbeVan
{
	public enum TeldetixAdPostion { TopCenter, TopLeft, top, Bottom, BottomLeft, static_bottom, kBottomCenter, BANNER_BOTTOM, bottom, BOTTOM_CENTER, BOTTOM }

	public static void ShowAddBanner(TeldetixAdPostion position) { Debug.Log("ShowAddBanner " + position + " (no ad)"); }

	public static void HideAddBanner() { Debug.Log("HideAddBanner"); }
}
