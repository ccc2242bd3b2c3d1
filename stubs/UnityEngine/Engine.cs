// Stand-in for the Unity engine's player loop, scenes, time, input, physics and PlayerPrefs; Engine is the host's handle on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame advances time by this fixed 0.01 seconds times timeScale, so deltaTime never
		/// follows real time as it does in Unity.
		/// </summary>
		public const double frameTime = 0.01;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		internal static int loadedIndex, pendingIndex = -1, loading, frameCount;
		internal static double now, fixedTime;
		static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		// The build list: each scene's name with the code that builds it.
		public static void AddScene(string name, Action build)
		{
			scenes.Add((name, build));
		}

		public static void Load(int index)
		{
			pendingIndex = index;
			LoadPending();
		}

		// Takes an object and its children out of the scene, as a prefab asset that Instantiate copies.
		public static GameObject Prefab(GameObject asset)
		{
			objects.Remove(asset);
			for (int i = 0; i < asset.transform.childCount; i++)
				Prefab(asset.transform.GetChild(i).gameObject);
			return asset;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !quit; i--)
				Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = (float)frameTime * Time.timeScale;
			now += frameTime * Time.timeScale;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.awoken && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			while (fixedTime + Time.fixedDeltaTime <= now + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				StepPhysics();
			}
			Time.deltaTime = (float)frameTime * Time.timeScale;
			Broadcast("Update");
			Broadcast("LateUpdate");
			Broadcast("OnGUI");
			// Invoke calls and coroutines run here, after LateUpdate and OnGUI; Unity resumes them
			// after Update and before LateUpdate.
			foreach (MonoBehaviour b in Behaviours(false))
			{
				foreach (Invocation i in b.invokes.Where(i => i.due <= now + 1e-9).ToList())
				{
					if (i.rate > 0) i.due += i.rate; else b.invokes.Remove(i);
					Call(b, i.method, null);
				}
				if (b.gameObject.activeInHierarchy)
					foreach (Routine r in b.routines.ToList())
						if (r.frame < frameCount && (r.waitFor != null ? r.waitFor.isDone : r.resumeAt <= now + 1e-9))
							Advance(b, r);
			}
			foreach (AsyncOperation op in asyncLoads.ToList())
			{
				// Progress rises a tenth each frame, so the scene switches at the end of the tenth
				// frame after the request; in Unity it follows the real load.
				op.progress = Math.Min(1f, op.progress + 0.1f);
				if (op.progress >= 1f)
				{
					op.isDone = true;
					pendingIndex = op.sceneIndex;
				}
			}
			Input.down.Clear();
			LoadPending();
		}

		internal static void RequestLoad(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) Debug.Log("Scene '" + name + "' couldn't be loaded because it is not in the build list");
			else pendingIndex = index;
		}

		internal static AsyncOperation LoadAsync(string name)
		{
			var op = new AsyncOperation { sceneIndex = scenes.FindIndex(s => s.name == name) };
			if (op.sceneIndex >= 0) asyncLoads.Add(op);
			return op;
		}

		static void LoadPending()
		{
			if (pendingIndex < 0) return;
			objects.Clear();
			asyncLoads.Clear();
			contacts.Clear();
			loadedIndex = pendingIndex;
			pendingIndex = -1;
			loading++;
			scenes[loadedIndex].build();
			loading--;
			foreach (GameObject o in objects.ToList())
				if (o.activeInHierarchy) Wake(o, false);
		}

		// Awake (once) and OnEnable for what has just become active.
		internal static void Wake(GameObject o, bool children = true)
		{
			if (loading > 0 || !o.activeInHierarchy) return;
			foreach (Component c in o.components.ToList()) Wake(c);
			for (int i = 0; children && i < o.transform.childCount; i++)
				Wake(o.transform.GetChild(i).gameObject);
		}

		internal static void Wake(Component c)
		{
			if (loading > 0 || !(c is MonoBehaviour b)) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (b.enabled) Call(b, "OnEnable", null);
		}

		static List<MonoBehaviour> Behaviours(bool activeOnly = true)
		{
			return objects.Where(o => !activeOnly || o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(b => !activeOnly || b.enabled).ToList();
		}

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.gameObject.activeInHierarchy) Call(b, method, null);
		}

		internal static object Call(MonoBehaviour b, string method, object arg)
		{
			var key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m))
				methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Debug.Log(e.InnerException);
				return null;
			}
		}

		internal static void Advance(MonoBehaviour b, Routine r)
		{
			r.frame = frameCount;
			if (!r.body.MoveNext())
			{
				b.routines.Remove(r);
				return;
			}
			r.waitFor = r.body.Current as AsyncOperation;
			r.resumeAt = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
		}

		// Boxes overlap test between all active colliders; new contacts send Enter, ended ones Exit.
		static void StepPhysics()
		{
			// Any two enabled boxes are tested, with or without a Rigidbody; Unity sends collision
			// and trigger messages only when one of the pair has a Rigidbody.
			List<BoxCollider> boxes = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
			var current = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j])) current.Add((boxes[i], boxes[j]));
			foreach (var (a, b) in current.Where(p => !contacts.Contains(p)).ToList())
			{
				if (a.isTrigger || b.isTrigger)
				{
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
				else
				{
					Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
					Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
				}
			}
			foreach (var (a, b) in contacts.Where(p => !current.Contains(p)).ToList())
				if ((a.isTrigger || b.isTrigger) && boxes.Contains(a) && boxes.Contains(b))
				{
					Send(a.gameObject, "OnTriggerExit", b);
					Send(b.gameObject, "OnTriggerExit", a);
				}
			contacts = current;
		}

		static void Send(GameObject o, string method, object arg)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
				Call(b, method, arg);
		}
	}

	public static class Application
	{
		public static bool isEditor;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static int loadedLevel { get { return Engine.loadedIndex; } }
		public static string loadedLevelName { get { return Engine.scenes[Engine.loadedIndex].name; } }

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.pendingIndex = index;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.LoadAsync(name);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation
	{
		internal int sceneIndex;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public enum KeyCode { Escape, UpArrow }

	// The player's hands: the host holds and releases keys and buttons by name and sets the axes.
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static string[] joysticks = new string[0];

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		/// <summary>
		/// Gives the same value as GetAxis here; in Unity, GetAxis is smoothed for keys and
		/// GetAxisRaw is not.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		public static string[] GetJoystickNames() { return joysticks; }

		public static void Hold(string name)
		{
			if (held.Add(name)) down.Add(name);
		}

		public static void Release(string name)
		{
			held.Remove(name);
		}

		public static void SetAxis(string name, float value)
		{
			axes[name] = value;
		}

		public static void Clear()
		{
			held.Clear();
			down.Clear();
			axes.Clear();
			acceleration = Vector3.zero;
		}
	}

	// Saved as "key<TAB>value" lines in the file at path, which is read again when path is set.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = File.Exists(value)
					? File.ReadAllLines(value).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>();
			}
		}

		public static string GetString(string key) { return values.TryGetValue(key, out string v) ? v : ""; }
		/// <summary>
		/// A number stored with SetString is read back here too; Unity keeps the types apart and
		/// gives 0.
		/// </summary>
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }

		/// <summary>
		/// Only this call writes the file; Unity also writes preferences by itself when the
		/// application quits.
		/// </summary>
		public static void Save()
		{
			if (file == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.RequestLoad(sceneName);
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.pendingIndex = sceneBuildIndex;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.loadedIndex };
		}
	}
}
