// SmartAdLib's short example: plays Unity's part for the plug-in's scene (SmartAdScene), loads a
// level, and prints the agent's events as they come.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		SmartAdScene.Register();
		SmartAdAgent.OnReceiveAd += p => Console.WriteLine("Banner received from " + p);
		SmartAdAgent.OnFailedToReceiveAd += (p, e) => Console.WriteLine("Banner failed at " + p + ": " + e);
		SmartAdAgent.OnAdShown += p => Console.WriteLine("Banner shown by " + p);
		SmartAdAgent.OnAdHidden += p => Console.WriteLine("Banner hidden by " + p);
		SmartAdAgent.OnReceiveAdInterstitial += p => Console.WriteLine("Interstitial received from " + p);
		SmartAdAgent.OnFailedToReceiveAdInterstitial += (p, e) => Console.WriteLine("Interstitial failed at " + p + ": " + e);
		SmartAdAgent.OnPresentScreenInterstitial += p => Console.WriteLine("Interstitial shown by " + p);
		SmartAdAgent.OnDismissScreenInterstitial += p => Console.WriteLine("Interstitial dismissed at " + p);

		Host.Start(0);
		Host.Seconds(0.5f);
		Console.WriteLine("Loading level 1");
		Application.LoadLevel(1);
		Host.Seconds(2f);
	}
}
