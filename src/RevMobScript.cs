/*
 * Wraps the ad SDK: Awake starts a session with the app-id table, and the methods create, show and
 * hide a fullscreen ad and a bottom banner. Show and Hide do nothing until PreloadAd or LoadBanner
 * has created the object. LoadBanner creates its banner only once, while PreloadAd replaces the
 * fullscreen ad on every call.
 */
using System.Collections.Generic;
using UnityEngine;

public class RevMobScript : MonoBehaviour {
		private static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>() {
				{ "Android", "YOUR_REVMOB_ANDROID_APP_ID" }
		};

		private RevMob revmob;
		private RevMobFullscreen fullscreen;
		private RevMobBanner banner;

		void Awake() {
				revmob = RevMob.Start(REVMOB_APP_IDS, "RevMobObject");
		}

		public void ShowAd() {
				if (fullscreen != null) {
						fullscreen.Show();
				}
		}

		public void HideAd() {
				if (fullscreen != null) {
						fullscreen.Hide();
				}
		}

		public void PreloadAd() {
				fullscreen = revmob.CreateFullscreen();
		}

		public void LoadBanner() {
				if (banner == null) {
						banner = revmob.CreateBanner(RevMob.Position.Bottom);
				}
		}

		public void ShowBanner() {
				if (banner != null) {
						banner.Show();
				}
		}

		public void HideBanner() {
				if (banner != null) {
						banner.Hide();
				}
		}
}
