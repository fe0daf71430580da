// Stand-in for the engine: the frame loop and the scenes, the part that the start drives.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, System.Action> Scenes = new Dictionary<string, System.Action>();
		public static readonly Dictionary<string, List<Object>> Folders = new Dictionary<string, List<Object>>();
		public static bool Quit;
		internal static string pendingScene;
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static double fixedSteps;

		/// <summary>
		/// Takes an object out of the scene: it stays as an asset to copy or load.
		/// </summary>
		public static void Prefab(GameObject asset)
		{
			asset.asset = true;
			Objects.Remove(asset);
		}

		/// <summary>
		/// Every scene object goes, the named scene is built, then its objects get OnEnable.
		/// </summary>
		public static void Load(string scene)
		{
			foreach (GameObject g in Objects.ToArray())
			{
				Kill(g);
			}
			doomed.Clear();
			GUI.Drawn.Clear();
			Application.loadedLevelName = scene;
			Scenes[scene]();
			foreach (GameObject g in Objects.ToArray())
			{
				if (g.transform.parent == null)
				{
					Enable(g);
				}
			}
		}

		/// <summary>
		/// One frame with the mouse at a point, top-left origin: pending Starts, fixed steps with
		/// physics, Update, the animator step, OnGUI with the frame's click, due destroys and a
		/// pending scene load.
		/// </summary>
		public static void Frame(bool press, bool held, float x, float y)
		{
			Input.Set(press, held, new Vector3(x, Screen.height - y, 0));
			foreach (MonoBehaviour b in Behaviours(false))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			for (fixedSteps += Time.timeScale; fixedSteps > 0.999; fixedSteps--)
			{
				foreach (MonoBehaviour b in Behaviours(true))
				{
					Call(b, "FixedUpdate", null);
				}
				Physics.Step();
			}
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours(true))
			{
				Call(b, "Update", null);
			}
			foreach (GameObject g in Objects)
			{
				Animator animator = g.GetComponent<Animator>();
				if (animator != null && g.activeInHierarchy)
				{
					animator.Step();
				}
			}
			GUI.Begin(press, x, y);
			foreach (MonoBehaviour b in Behaviours(true))
			{
				Call(b, "OnGUI", null);
			}
			foreach (KeyValuePair<Object, float> entry in doomed.ToArray())
			{
				if (entry.Value <= Time.time + 1e-4f)
				{
					doomed.Remove(entry);
					Kill(entry.Key);
				}
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
		}

		static List<MonoBehaviour> Behaviours(bool started)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject g in Objects)
			{
				if (g.activeInHierarchy)
				{
					foreach (Component c in g.components)
					{
						MonoBehaviour b = c as MonoBehaviour;
						if (!ReferenceEquals(b, null) && b.started == started)
						{
							found.Add(b);
						}
					}
				}
			}
			return found;
		}

		internal static void Enable(GameObject g)
		{
			if (g.asset || !g.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Call(c, "OnEnable", null);
				}
			}
			for (int i = 0; i < g.transform.childCount; i++)
			{
				Enable(g.transform.GetChild(i).gameObject);
			}
		}

		internal static void Destroy(Object obj, float t)
		{
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void Kill(Object obj)
		{
			if (!obj)
			{
				return;
			}
			obj.destroyed = true;
			Component component = obj as Component;
			if (!ReferenceEquals(component, null))
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject g = (GameObject)obj;
			Objects.Remove(g);
			foreach (Component c in g.components)
			{
				c.destroyed = true;
			}
			for (int i = 0; i < g.transform.childCount; i++)
			{
				Kill(g.transform.GetChild(i).gameObject);
			}
		}

		/// <summary>
		/// Calls a script's message on an active object. As in the engine, a value goes only to a
		/// parameter of its own type, with no conversion. A failed call or an exception is logged, as
		/// the engine's console does, and the frame goes on.
		/// </summary>
		internal static void Call(Component target, string method, object value)
		{
			if (!target || !target.gameObject.activeInHierarchy)
			{
				return;
			}
			string key = target.GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				m = methods[key] = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (m == null)
			{
				return;
			}
			ParameterInfo[] parameters = m.GetParameters();
			object[] arguments = null;
			if (parameters.Length == 1)
			{
				if (value != null && !parameters[0].ParameterType.IsInstanceOfType(value))
				{
					System.Console.Error.WriteLine("Failed to call " + key + ": it takes a " + parameters[0].ParameterType.Name + ", not a " + value.GetType().Name);
					return;
				}
				arguments = new[] { value };
			}
			try
			{
				m.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				System.Console.Error.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + key + ")");
			}
		}
	}
}
