/*
 * Stand-in for the RevMob ads SDK, which loads and shows ads. Start gives a session, which gives
 * fullscreen ads and banners; no ad is fetched or drawn: loading, showing and hiding one prints an
 * [ad] line.
 */
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
	public enum Position { Top, Bottom }

	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		return new RevMob();
	}

	public RevMobFullscreen CreateFullscreen()
	{
		Engine.Log("[ad] fullscreen loaded");
		return new RevMobFullscreen();
	}

	public RevMobBanner CreateBanner(Position position)
	{
		Engine.Log("[ad] banner loaded at the " + position.ToString().ToLower());
		return new RevMobBanner();
	}
}

public class RevMobFullscreen
{
	public void Show() { Engine.Log("[ad] fullscreen shown"); }
	public void Hide() { Engine.Log("[ad] fullscreen hidden"); }
}

public class RevMobBanner
{
	public void Show() { Engine.Log("[ad] banner shown"); }
	public void Hide() { Engine.Log("[ad] banner hidden"); }
}
