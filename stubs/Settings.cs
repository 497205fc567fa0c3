/*
 * Stand-in for the game engine's Time, Input, Application, PlayerPrefs and QualitySettings.
 * PlayerPrefs are read at first use from the file that PLAYERPREFS names (else playerprefs.txt in
 * the working directory) and written by Save and when the program quits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Holds the clock, this frame's pointer and key state, the quality level and saved preferences
	/// as static values that the Engine and the game read and set.
	/// </summary>
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static Vector2 pointer;
		static bool down, held, up;
		static KeyCode key;

		internal static void Set(Vector2 position, bool press, bool hold, bool release, KeyCode pressedKey)
		{
			pointer = position;
			down = press;
			held = hold;
			up = release;
			key = pressedKey;
		}

		public static Vector3 mousePosition { get { return new Vector3(pointer.x, pointer.y, 0); } }
		/// <summary>
		/// The button name is ignored: every button reads the same state, unlike Unity's named
		/// input buttons.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return down; }
		public static bool GetButton(string buttonName) { return held; }
		public static bool GetButtonUp(string buttonName) { return up; }
		public static bool GetKeyDown(KeyCode keyCode) { return key == keyCode; }
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Engine.LoadLevel(index);
		}

		public static void OpenURL(string url)
		{
			// Only prints the address; Unity opens it.
			Engine.Log("[url] " + url);
		}

		public static void Quit()
		{
			Engine.Log("[quit]");
			Engine.quit = true;
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, object> Values
		{
			get {
				if (values == null) {
					values = new Dictionary<string, object>();
					if (File.Exists(FilePath)) {
						foreach (string line in File.ReadAllLines(FilePath)) {
							string[] parts = line.Split('\t');
							if (parts.Length == 3) {
								values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture) : parts[0] == "float" ? (object)float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
							}
						}
					}
				}
				return values;
			}
		}

		//Forgets what was read, so that the next use reads the file again.
		internal static void Reload()
		{
			values = null;
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : string.Empty; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> v in Values) {
				string type = v.Value is int ? "int" : v.Value is float ? "float" : "string";
				lines.Add(type + "\t" + v.Key + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(FilePath, lines);
		}
	}
}
