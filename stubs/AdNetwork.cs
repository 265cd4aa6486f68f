// A stand-in for the ad network, not the network: it shows no ad, and makes the store links from
// the player settings.
using System;
using UnityEngine;

public class AdNetwork {

	public static void loadAdNetwork ()
	{
		Console.WriteLine ("ad network: not loaded (stand-in)");
	}

	public static void ShowUnityAdd ()
	{
		Console.WriteLine ("ad: none shown (stand-in)");
	}

	/// <summary>
	/// The store's search for this publisher's apps.
	/// </summary>
	public static string moreAppsLink ()
	{
		return "market://search?q=pub:" + Application.companyName;
	}

	/// <summary>
	/// The store's page of this app.
	/// </summary>
	public static string rateUsLink ()
	{
		return "market://details?id=" + Application.identifier;
	}
}
