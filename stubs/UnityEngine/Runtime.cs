// Stand-in for the engine: time, screen, mouse, log, saved preferences, levels and resources.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A frame lasts one fixed step of game time, scaled by timeScale.
	/// </summary>
	public static class Time
	{
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;

		public static float time { get; internal set; }

		public static float deltaTime
		{
			get { return fixedDeltaTime * timeScale; }
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Input
	{
		static bool down, held;

		/// <summary>
		/// In pixels from the bottom-left corner.
		/// </summary>
		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButton(int button)
		{
			return held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return down;
		}

		internal static void Set(bool press, bool hold, Vector3 position)
		{
			down = press;
			held = hold;
			mousePosition = position;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Kept in a plain file, a line a key: its type, name and value, tab-separated. A missing key
	/// reads 0 or empty.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string[]> values;

		public static string FilePath
		{
			get { return file; }
			set
			{
				file = value;
				values = null;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(Get(key, "int"), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static float GetFloat(string key)
		{
			float value;
			float.TryParse(Get(key, "float"), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		public static string GetString(string key)
		{
			return Get(key, "string") ?? string.Empty;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, "string", value);
		}

		public static void DeleteAll()
		{
			Values().Clear();
			Save();
		}

		static Dictionary<string, string[]> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string[]>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						string[] parts = line.Split('\t');
						if (parts.Length == 3)
						{
							values[parts[1]] = parts;
						}
					}
				}
			}
			return values;
		}

		static string Get(string key, string type)
		{
			string[] parts;
			return Values().TryGetValue(key, out parts) && parts[0] == type ? parts[2] : null;
		}

		static void Set(string key, string type, string value)
		{
			Values()[key] = new[] { type, key, value };
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(file, Values().Values.Select(parts => string.Join("\t", parts)));
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// At the end of the frame every scene object goes and the named scene is built.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingScene = name;
		}

		public static void Quit()
		{
			Engine.Quit = true;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// What the start registered under the folder, in name order.
		/// </summary>
		public static Object[] LoadAll(string path)
		{
			List<Object> found;
			return Engine.Folders.TryGetValue(path, out found) ? found.OrderBy(o => o.name, System.StringComparer.Ordinal).ToArray() : new Object[0];
		}
	}
}
