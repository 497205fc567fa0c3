/*
 * Builds small scenes in a throwaway level 99 and drives them through the host to check single
 * components: the intro bird's flap, landing and fall, and the scaled title and start buttons.
 * Each scene is put into Engine.Levels by the Play set-up action, so it is in place before
 * Host.Load runs it. Drawer lets a test run GUI calls in the frame's OnGUI pass, where they have
 * to happen.
 */
using System;
using UnityEngine;
using Xunit;

//A behaviour that draws what a test gives it, as a script's OnGUI would.
public class Drawer : MonoBehaviour
{
	public Action draw;

	void OnGUI()
	{
		draw();
	}
}

public class ComponentTests
{
	/// <summary>
	/// IntroCutscene.died is static, so it is cleared here in case an earlier test left it true. y
	/// is the bird's start height over ground whose centre is at y = -1; the test below shows that
	/// a start at 30 has already ended the intro when the load returns.
	/// </summary>
	static Play Bird(float y)
	{
		IntroCutscene.died = false;
		return new Play(99, () => Engine.Levels[99] = () => {
			GameObject camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 5, -20);
			GameObject ground = new GameObject("ground");
			ground.tag = "Level";
			ground.transform.position = new Vector3(0, -1, 0);
			ground.AddComponent<BoxCollider>().size = new Vector3(50, 1, 10);
			GameObject bird = new GameObject("bird");
			bird.transform.position = new Vector3(0, y, 0);
			bird.AddComponent<Rigidbody>();
			bird.AddComponent<BoxCollider>();
			bird.AddComponent<Animation>();
			bird.AddComponent<AudioSource>();
			IntroBird intro = bird.AddComponent<IntroBird>();
			intro.featherParticles = new GameObject("feathers").AddComponent<ParticleSystem>();
			intro.wingSound = new AudioClip("wing");
			intro.collisionSound = new AudioClip("collision");
		});
	}

	[Fact]
	public void IntroBirdFlapsOnATapAndEndsTheIntroOnTheGround()
	{
		using (Play play = Bird(5)) {
			GameObject bird = play["bird"];
			play.Run("tap 960 540", "wait 0.1");
			Assert.True(bird.rigidbody.velocity.y > 5);
			Assert.Equal("fly", bird.animation.playing);
			Assert.Equal(2, bird.animation["fly"].speed);
			Assert.Contains("[sound] wing", play.Log);
			// The bird's collision with the ground ends the intro and destroys the bird, so the
			// Unity null comparison after it holds.
			play.Until(() => IntroCutscene.died, 5);
			Assert.True(bird == null);
			Assert.Contains("[sound] collision", play.Log);
		}
	}

	[Fact]
	public void IntroBirdFallingOutOfTheLevelEndsTheIntro()
	{
		using (Play play = Bird(30)) {
			Assert.True(IntroCutscene.died);
			// The bird is gone only after one more frame.
			play.Host.Frame();
			Assert.True(play["bird"] == null);
		}
	}

	[Fact]
	public void ScaledButtonsReportAPress()
	{
		GUISkin skin = new GUISkin();
		GUIMenus menus = null;
		GUIScript script = null;
		bool started = false, titleMenu = true;
		using (Play play = new Play(99, () => Engine.Levels[99] = () => {
			GameObject o = new GameObject("menus");
			menus = o.AddComponent<GUIMenus>();
			menus.GuiSkin = skin;
			script = o.AddComponent<GUIScript>();
			script.fontSkin = skin;
			o.AddComponent<GUIText>();
			o.AddComponent<Drawer>().draw = () => {
				if (titleMenu) {
					menus.TitleMenu();
				} else {
					// The |= keeps started true once any frame's StartButton call has returned
					// true.
					started |= script.StartButton();
				}
			};
		})) {
			Assert.False(menus.StartButton.Pressed);
			play.Run("tap Start");
			Assert.True(menus.StartButton.Pressed);
			// Drawing the title menu set the shared skin's button font to 54 for the host's
			// screen.
			Assert.Equal(54, skin.button.fontSize);
			titleMenu = false;
			play.Run("wait 0.1", "tap Start");
			Assert.True(started);
			Assert.Contains("[log] pressed start", play.Log);
		}
	}
}
