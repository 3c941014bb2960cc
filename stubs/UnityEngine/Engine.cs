// Stand-in for Unity: the player's loop (Engine, which the example drives), time, input, screen,
// application, player preferences and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	// the stand-in's own class: scene builders by name, one frame step, the input and clicks fed to the game,
	// and what OnGUI drew
	public static class Engine
	{
		const float frameTime = 0.02f;

		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static event Action<string> LevelLoaded;
		public static bool QuitRequested { get; private set; }
		public static readonly List<string> Drawn = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<string> clicks = new List<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();
		internal static Vector3 acceleration;
		internal static bool building;
		internal static string pendingLevel;
		internal static int frameCount;
		internal static float time, deltaTime, timeScale = 1, fixedTime;

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// a fresh engine: no objects, no scenes, time zero, PlayerPrefs read again from their file
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			Scenes.Clear();
			Drawn.Clear();
			clicks.Clear();
			axes.Clear();
			pressed.Clear();
			down.Clear();
			Physics.contacts.Clear();
			LevelLoaded = null;
			QuitRequested = false;
			building = false;
			pendingLevel = null;
			frameCount = 0;
			time = deltaTime = fixedTime = 0;
			timeScale = 1;
			acceleration = Vector3.zero;
			Input.gyro.enabled = false;
			AudioListener.pause = false;
			AudioListener.volume = 1;
			Screen.sleepTimeout = 0;
			PlayerPrefs.Load();
		}

		public static List<GameObject> Objects { get { return new List<GameObject>(objects); } }

		// the builder's prefab: kept out of the scene, never updated or found; Instantiate copies it into the scene
		public static void MakeAsset(GameObject go)
		{
			foreach (GameObject each in go.Tree())
			{
				each.asset = true;
				objects.Remove(each);
			}
		}

		public static void Press(string button) { pressed.Add(button); }
		public static void SetAxis(string axis, float value) { axes[axis] = value; }
		public static void Tilt(float y) { acceleration = new Vector3(0, y, 0); }
		// the next OnGUI Button or Toggle of that text is clicked
		public static void Click(string text) { clicks.Add(text); }

		public static void Step()
		{
			frameCount++;
			if (pendingLevel != null) LoadLevel();
			HashSet<string> swap = down;
			down = pressed;
			pressed = swap;
			deltaTime = frameTime * timeScale;
			time += deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && !b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			for (fixedTime += deltaTime; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime)
			{
				float frameDelta = deltaTime;
				deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Behaviours())
					if (b.started && Live(b)) Call(b, "FixedUpdate", null);
				Physics.Step(Time.fixedDeltaTime);
				deltaTime = frameDelta;
			}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b)) Call(b, "Update", null);
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && frameCount >= c.resumeFrame && time + 1e-4f >= c.resumeTime)
				{
					if (c.owner.destroyed || !c.owner.go.active) c.done = true;
					else Advance(c);
				}
			coroutines.RemoveAll(c => c.done);
			foreach (GameObject go in objects.ToArray())
				if (go.active)
					foreach (Component c in go.components.ToArray())
					{
						if (c is Animation) ((Animation)c).Advance(deltaTime);
						if (c is AudioSource) ((AudioSource)c).Advance(frameTime);
					}
			Drawn.Clear();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && Live(b)) Call(b, "OnGUI", null);
			clicks.Clear();
			for (int i = 0; i < pendingDestroy.Count; i++) DestroyNow(pendingDestroy[i]);
			pendingDestroy.Clear();
			down.Clear();
		}

		static void LoadLevel()
		{
			string level = pendingLevel;
			pendingLevel = null;
			Action builder;
			if (!Scenes.TryGetValue(level, out builder))
			{
				Debug.LogError("Level '" + level + "' couldn't be loaded");
				return;
			}
			List<GameObject> doomed;
			while ((doomed = objects.FindAll(go => !go.kept && go.transform.parent == null)).Count > 0)
				doomed.ForEach(DestroyNow);
			pendingDestroy.RemoveAll(o => o.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			building = true;
			try { builder(); }
			finally { building = false; }
			if (LevelLoaded != null) LevelLoaded(level);
			foreach (GameObject go in objects.ToArray()) AwakeTree(go, false);
		}

		// the loaded scene's objects are updated before those kept by DontDestroyOnLoad
		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (bool kept in new[] { false, true })
				foreach (GameObject go in objects)
					if (go.kept == kept)
						foreach (Component c in go.components)
							if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.go.active && b.enabled; }

		internal static void AwakeTree(GameObject root, bool tree)
		{
			foreach (GameObject go in tree ? root.Tree() : new List<GameObject> { root })
				foreach (Component c in go.components.ToArray())
					if (go.active && !go.asset && !go.destroyed && !c.awoken && !c.destroyed) Awake(c);
		}

		internal static void Awake(Component c)
		{
			c.awoken = true;
			if (c is MonoBehaviour) Call((MonoBehaviour)c, "Awake", null);
			else c.OnAwake();
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			var go = o as GameObject;
			if (go != null)
			{
				List<GameObject> tree = go.Tree();
				foreach (GameObject each in tree)
					foreach (Component c in each.components.ToArray())
						if (c is MonoBehaviour && c.awoken && !c.destroyed) Call((MonoBehaviour)c, "OnDestroy", null);
				foreach (GameObject each in tree)
				{
					each.destroyed = true;
					each.components.ForEach(c => c.destroyed = true);
					objects.Remove(each);
				}
				go.transform.SetParent(null);
				return;
			}
			var component = o as Component;
			if (component == null) { o.destroyed = true; return; }
			if (component is Transform) return;
			if (component is MonoBehaviour && component.awoken) Call((MonoBehaviour)component, "OnDestroy", null);
			component.destroyed = true;
			component.go.components.Remove(component);
		}

		internal static void Quit()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken && !b.destroyed) Call(b, "OnApplicationQuit", null);
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		// messages: instance methods of that name, private ones too, with no parameter or one
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
			return methods[key] = found;
		}

		internal static bool Send(GameObject go, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null || b.destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), methodName);
				if (m == null) continue;
				received = true;
				Call(b, m, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) NoReceiver(go, methodName);
			return received;
		}

		internal static void NoReceiver(GameObject go, string methodName)
		{
			Debug.LogError("SendMessage " + methodName + " has no receiver! (" + go.name + ")");
		}

		static void Call(MonoBehaviour b, string methodName, object value)
		{
			MethodInfo m = FindMethod(b.GetType(), methodName);
			if (m != null) Call(b, m, value);
		}

		// a method that returns IEnumerator starts as a coroutine
		static void Call(MonoBehaviour b, MethodInfo m, object value)
		{
			var routine = Invoke(b, m, value) as IEnumerator;
			if (routine != null) StartCoroutine(b, routine, m.Name);
		}

		// an exception thrown by a script goes to the log, and the loop goes on
		internal static object Invoke(MonoBehaviour b, MethodInfo m, object value)
		{
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, name = name };
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		// runs to the next yield: null waits a frame, WaitForSeconds scaled time
		static void Advance(Coroutine c)
		{
			try
			{
				c.done = !c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				c.done = true;
			}
			if (c.done) return;
			var wait = c.routine.Current as WaitForSeconds;
			c.resumeFrame = frameCount + 1;
			c.resumeTime = wait == null ? 0 : time + wait.seconds;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in assembly.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			return null;
		}

		internal static bool Serialized(FieldInfo f) { return f.IsPublic && !f.IsNotSerialized; }

		// as Unity's serializer does, a script's fields are never null: empty strings and arrays, new serializable classes
		internal static void SerializedDefaults(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (!Serialized(f) || f.GetValue(c) != null) continue;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(t));
			}
		}
	}

	public static class Time
	{
		public static float time { get { return Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
	}

	public class Gyroscope
	{
		public bool enabled { get; set; }
	}

	public static class Input
	{
		static readonly Gyroscope gyroscope = new Gyroscope();

		public static bool GetButtonDown(string buttonName) { return Engine.down.Contains(buttonName); }
		public static float GetAxisRaw(string axisName)
		{
			float value;
			return Engine.axes.TryGetValue(axisName, out value) ? value : 0;
		}
		public static bool anyKeyDown { get { return Engine.down.Count > 0; } }
		public static Vector3 acceleration { get { return Engine.acceleration; } }
		public static Gyroscope gyro { get { return gyroscope; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static int sleepTimeout { get; set; }
	}

	public static class Application
	{
		// the level loads at the next frame
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.Quit(); }
		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }
	}

	// ints kept in the file PlayerPrefs.txt in the working folder, one "key=value" a line
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		internal static void Load()
		{
			prefs.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				int equals = line.LastIndexOf('=');
				if (equals > 0) prefs[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
			}
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in prefs) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return prefs.TryGetValue(key, out value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	// the log goes to standard error
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		internal static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		internal static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
	}

	public static class Resources
	{
		// assets here are plain objects that the garbage collector frees: nothing is held to unload
		public static void UnloadUnusedAssets() { }
	}
}
