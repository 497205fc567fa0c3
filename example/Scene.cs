//The host's tools for building a level's objects, as a saved level would hold them.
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
		skin.customStyles = System.Array.ConvertAll(styles, s => new GUIStyle(s));
		return skin;
	}

	static GameObject Music(params string[] tracks)
	{
		GameObject music = Make("music", 0, 0, 0);
		music.AddComponent<AudioSource>();
		MusicControl control = music.AddComponent<MusicControl>();
		control.soundtrack = System.Array.ConvertAll(tracks, Clip);
		return music;
	}

	static void AddPause()
	{
		GameObject pause = Make("Pause", 0, 0, 0);
		pause.AddComponent<Pause>().fontSkin = Skin("pauseSkin", "pauseButton", "home", "rotation");
		pause.AddComponent<PauseBack>();
	}
}
