//The host's tools for building a level's objects, as a saved level would hold them.
using System;
using System.IO;
using UnityEngine;

public partial class Host
{
	static GameObject Make(string name, float x, float y, float z, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null) {
			o.transform.parent = parent.transform;
		}
		o.transform.position = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	//An object with a box collider of the given size, as the scripts' rays and contacts need.
	static GameObject Solid(string name, float x, float y, float z, float width, float height, float depth, GameObject parent = null, string tag = "Untagged")
	{
		GameObject o = Make(name, x, y, z, parent);
		o.tag = tag;
		o.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
		return o;
	}

	static Renderer Show(GameObject o, string material)
	{
		Renderer r = o.AddComponent<Renderer>();
		r.material = new Material(material);
		return r;
	}

	//An object that the player sees, drawn with a material named after it.
	static GameObject Visible(string name, float x, float y, float z, GameObject parent = null, bool active = true)
	{
		GameObject o = Make(name, x, y, z, parent, active);
		Show(o, name);
		return o;
	}

	static GameObject MakeCamera(string name, float x, float y, float z, bool main = true)
	{
		GameObject o = Make(name, x, y, z);
		o.AddComponent<Camera>();
		if (main) {
			o.tag = "MainCamera";
		}
		return o;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip(name);
	}

	static GUISkin Skin(string name, params string[] styles)
	{
		GUISkin skin = new GUISkin();
		skin.name = name;
		skin.customStyles = Array.ConvertAll(styles, s => new GUIStyle(s));
		return skin;
	}

	static GameObject Music(params string[] tracks)
	{
		GameObject music = Make("music", 0, 0, 0);
		music.AddComponent<AudioSource>();
		MusicControl control = music.AddComponent<MusicControl>();
		control.soundtrack = Array.ConvertAll(tracks, Clip);
		return music;
	}

	static void AddPause()
	{
		GameObject pause = Make("Pause", 0, 0, 0);
		pause.AddComponent<Pause>().fontSkin = Skin("pauseSkin", "pauseButton", "home", "rotation");
		pause.AddComponent<PauseBack>();
	}

	//The level's dialog box, disabled until the level's script starts it, with the speakers'
	//particles that follow who speaks, at the speakers' place (x, y, z).
	static DialogBox AddDialog(GameObject init, string file, float x, float y, float z)
	{
		init.AddComponent<AudioSource>();
		DialogBox box = init.AddComponent<DialogBox>();
		box.enabled = false;
		box.beginOnStart = true;
		box.hide = true;
		box.speakVisuals = true;
		box.dialogXML = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Dialogs", file)));
		box.skin = Skin("dialogSkin", "displayName");
		SpeakVisuals visuals = init.AddComponent<SpeakVisuals>();
		visuals.speakParticles = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			visuals.speakParticles[i] = Make("speakParticles0" + (i + 1), x - 1 + i, y + 1, z, null, false);
			Show(visuals.speakParticles[i], "speakParticles");
			visuals.speakParticles[i].AddComponent<SpeakingParticles>();
		}
		visuals.targets = new[] { Make("speakTarget01", x, y + 1, z), Make("speakTarget02", x, y + 1, z) };
		return box;
	}

	//An object that the scripts turn and move by, with the rotation given.
	static GameObject Target(string name, float x, float y, float z, float yaw = 0, float pitch = 0)
	{
		GameObject target = Make(name, x, y, z);
		target.transform.rotation = Quaternion.Euler(pitch, yaw, 0);
		return target;
	}

	//An animated object that the player sees, with its own sound.
	static GameObject Animated(string name, float x, float y, float z, GameObject parent = null, bool active = true)
	{
		GameObject o = Visible(name, x, y, z, parent, active);
		o.AddComponent<Animation>();
		o.AddComponent<AudioSource>();
		return o;
	}
}
