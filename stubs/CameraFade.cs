/*
 * Stand-in for the camera fade script that the credits name: StartAlphaFade covers the screen with
 * a colour whose alpha goes 1 to 0 (fade in) or 0 to 1 over the given seconds of game time, after
 * the delay, then calls onComplete once and takes the colour away. A new call replaces the running
 * fade and its callback.
 */
using System;
using UnityEngine;

public static class CameraFade
{
	static Color colour;
	static bool fadeIn, running;
	static float duration, delay, elapsed;
	static Action onComplete;
	//The alpha of the colour over the screen.
	static float alpha;

	public static void StartAlphaFade(Color newScreenOverlayColor, bool isFadeIn, float fadeDuration, float fadeDelay = 0, Action OnFadeFinish = null)
	{
		colour = newScreenOverlayColor;
		fadeIn = isFadeIn;
		duration = fadeDuration;
		delay = fadeDelay;
		onComplete = OnFadeFinish;
		elapsed = 0;
		running = true;
		alpha = isFadeIn ? 1 : 0;
	}

	internal static void Step(float deltaTime)
	{
		if (!running) {
			return;
		}
		elapsed += deltaTime;
		float t = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : elapsed >= delay ? 1 : 0;
		alpha = fadeIn ? 1 - t : t;
		if (t >= 1) {
			Action done = onComplete;
			Clear();
			if (done != null) {
				done();
			}
		}
	}

	internal static void Clear()
	{
		running = false;
		onComplete = null;
		alpha = 0;
	}

	public static string Describe()
	{
		return "fade " + colour + " alpha " + alpha.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + (running ? " running" : string.Empty);
	}
}
