// Stand-in for the Unity engine: time, saved preferences, the application, input, the screen,
// physics and the renderer's blit, and the host's side (Engine), which runs the frames that the
// engine runs for a loaded scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float unscaledTime { get; internal set; }

		internal static float time;
	}

	/// <summary>Values live in memory; Save writes them to a file that Load reads in the next run.</summary>
	public static class PlayerPrefs
	{
		const string path = "playerprefs.txt";

		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
		}

		/// <summary>For the host: reads what the last Save wrote, and returns every key and value.</summary>
		public static Dictionary<string, int> Load()
		{
			foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
			{
				int i = line.LastIndexOf('=');
				values[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
			}
			return values;
		}
	}

	public static class Application
	{
		public static string companyName = "", productName = "", bundleIdentifier = "";

		/// <summary>The scene ends at the end of the frame; the host builds scene index next.</summary>
		public static void LoadLevel(int index)
		{
			Engine.SceneToLoad = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			Engine.Urls.Add(url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode { U }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Every active collider whose world box the ray crosses within maxDistance, triggers included.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
		{
			Vector3 d = direction / direction.magnitude;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Engine.Colliders())
			{
				Vector3[] box = c.WorldBox();
				float near = 0, far = maxDistance;
				for (int k = 0; k < 3 && near <= far; k++)
				{
					if (Math.Abs(d[k]) < 1e-6f)
					{
						if (origin[k] < box[0][k] || origin[k] > box[1][k]) far = -1;
						continue;
					}
					float t1 = (box[0][k] - origin[k]) / d[k], t2 = (box[1][k] - origin[k]) / d[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) hits.Add(new RaycastHit { collider = c });
			}
			return hits.ToArray();
		}
	}

	public static class Graphics
	{
		/// <summary>A renderer stand-in: draws nothing, and records the source and material on the destination.</summary>
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.drawnFrom = source;
			dest.drawnWith = mat;
		}
	}

	/// <summary>The host's side: what the engine does for the scene between the scripts' calls.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();

		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();

		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		/// <summary>The scene index a script asked for with Application.LoadLevel, null when none.</summary>
		public static int? SceneToLoad;

		/// <summary>Every URL Application.OpenURL was given.</summary>
		public static List<string> Urls = new List<string>();

		/// <summary>The last frame's picture after every OnRenderImage.</summary>
		public static RenderTexture Rendered;

		/// <summary>GetKeyDown tells of the key in the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			keysPressed.Add(key);
		}

		/// <summary>Takes the object and its children out of the scene, as a prefab that Instantiate copies.</summary>
		public static void MakePrefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
		}

		/// <summary>Ends the scene: its objects are gone.</summary>
		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			touching.Clear();
		}

		public static void Frame(float seconds)
		{
			Time.unscaledTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode>();
			List<Behaviour> all = objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList();
			all.ForEach(b => b.Refresh());
			foreach (Behaviour b in all.Where(b => b.isOn && !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			all.ForEach(b => { if (b.isOn) Send(b, "Update"); });
			foreach (Tuple<MonoBehaviour, string, float> call in invokes.Where(i => i.Item3 <= Time.time).ToList())
			{
				invokes.Remove(call);
				Send(call.Item1, call.Item2);
			}
			if (Time.timeScale > 0) Step();
			Rendered = new RenderTexture();
			foreach (Behaviour b in all.Where(b => b.isOn && Find(b, "OnRenderImage") != null))
			{
				RenderTexture destination = new RenderTexture();
				Send(b, "OnRenderImage", Rendered, destination);
				Rendered = destination;
			}
			if (SceneToLoad != null) Clear();
		}

		/// <summary>
		/// The physics step: pairs of active colliders that overlap, one of them a trigger, get
		/// OnTriggerEnter when they start, OnTriggerStay while they last and OnTriggerExit after.
		/// </summary>
		static void Step()
		{
			List<Collider> colliders = Colliders();
			List<Vector3[]> boxes = colliders.ConvertAll(c => c.WorldBox());
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Vector3[] a = boxes[i], b = boxes[j];
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && Enumerable.Range(0, 3).All(k => a[0][k] <= b[1][k] && b[0][k] <= a[1][k]))
					{
						now.Add(Tuple.Create(colliders[i], colliders[j]));
					}
				}
			}
			foreach (Tuple<Collider, Collider> pair in now)
			{
				Touch(pair, Touching(touching, pair) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach (Tuple<Collider, Collider> pair in touching.Where(p => !Touching(now, p)))
			{
				Touch(pair, "OnTriggerExit");
			}
			touching = now;
		}

		static bool Touching(HashSet<Tuple<Collider, Collider>> pairs, Tuple<Collider, Collider> pair)
		{
			return pairs.Contains(pair) || pairs.Contains(Tuple.Create(pair.Item2, pair.Item1));
		}

		static void Touch(Tuple<Collider, Collider> pair, string message)
		{
			foreach (Behaviour b in pair.Item1.gameObject.components.OfType<Behaviour>().ToList()) if (b.isOn) Send(b, message, pair.Item2);
			foreach (Behaviour b in pair.Item2.gameObject.components.OfType<Behaviour>().ToList()) if (b.isOn) Send(b, message, pair.Item1);
		}

		internal static List<Collider> Colliders()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Behaviour b in go.components.OfType<Behaviour>()) b.Refresh();
			foreach (Transform child in go.transform.children) Refresh(child.gameObject);
		}

		static MethodInfo Find(Behaviour b, string message)
		{
			return b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>Calls the script's method of that name, private ones too, when it has one.</summary>
		internal static void Send(Behaviour b, string message, params object[] args)
		{
			Find(b, message)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
