// Stand-in for the Unity engine: the host's part (levels, frames, coroutines, the mouse) and the services the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// Drives the stand-in: levels are registered by name and built in code; frames run at a fixed time step.
	public static class Engine
	{
		public const float Step = 0.1f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroys = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string levelToLoad;
		internal static int frame;
		internal static bool pressed;

		public static IEnumerable<GameObject> ActiveObjects { get { return objects.Where(o => o.activeSelf).ToList(); } }

		public static void Register(string level, Action build)
		{
			levels[level] = build;
		}

		// Forgets every object, level, time and saved pref; the random numbers start again from one seed.
		public static void Reset()
		{
			objects.Clear();
			destroys.Clear();
			routines.Clear();
			loads.Clear();
			levels.Clear();
			levelToLoad = null;
			frame = 0;
			pressed = false;
			PlayerPrefs.DeleteAll();
			Random.random = new System.Random(0);
		}

		// Destroys every object that is not kept, then builds the level.
		public static void Load(string level)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.kept)
					Remove(go);
			Application.loadedLevelName = level;
			levels[level]();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step); i++)
				Frame();
		}

		// Presses the mouse at a point on the screen, in that frame.
		public static void Press(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			pressed = true;
			Frame();
		}

		public static void Frame()
		{
			frame++;
			foreach (MonoBehaviour behaviour in Behaviours(null))
				if (!behaviour.started) {
					behaviour.started = true;
					IEnumerator routine = Send(behaviour, "Start") as IEnumerator;
					if (routine != null)
						behaviour.StartCoroutine(routine);
				}
			RaycastHit hit;
			if (pressed && Physics.Raycast(new Ray(Input.mousePosition, new Vector3(0, 0, 1)), out hit))
				foreach (MonoBehaviour behaviour in Behaviours(hit.transform.gameObject))
					Send(behaviour, "OnMouseDown");
			foreach (MonoBehaviour behaviour in Behaviours(null))
				Send(behaviour, "Update");
			pressed = false;

			foreach (Coroutine routine in routines.ToArray())
				if (routine.owner && !routine.done && routine.Ready())
					routine.Next();
			routines.RemoveAll(r => r.done || !r.owner);

			foreach (AsyncOperation load in loads.ToArray()) {
				load.progress = Math.Min(load.progress + 0.1f, 0.9f);
				if (load.allowSceneActivation && load.progress >= 0.9f) {
					load.progress = 1;
					levelToLoad = load.level;
					loads.Remove(load);
				}
			}

			foreach (Object obj in destroys)
				Remove(obj);
			destroys.Clear();
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				Load(level);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutine.Next();
			if (!coroutine.done)
				routines.Add(coroutine);
			return coroutine;
		}

		// Calls a message (Awake, Start, Update, OnMouseDown) where the script has it, of any visibility.
		internal static object Send(Component component, string message)
		{
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method == null ? null : method.Invoke(component, null);
		}

		// The behaviours of the active objects, or of one, as long as they stay active.
		static IEnumerable<MonoBehaviour> Behaviours(GameObject only)
		{
			foreach (GameObject go in objects.ToArray())
				if (only == null || go == only)
					foreach (Component component in go.components.ToArray())
						if (component is MonoBehaviour && go.activeSelf && !component.destroyed)
							yield return (MonoBehaviour)component;
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go == null) {
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			objects.Remove(go);
			foreach (Component component in go.components)
				component.destroyed = true;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		int frame;
		float until;

		internal void Next()
		{
			frame = Engine.frame;
			done = !routine.MoveNext();
			WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
			if (wait != null)
				until = Time.time + wait.seconds;
		}

		// null, or any other value, waits a frame; WaitForSeconds waits that time; a Coroutine waits for its end.
		internal bool Ready()
		{
			if (routine.Current is WaitForSeconds)
				return Time.time >= until;
			Coroutine other = routine.Current as Coroutine;
			return other != null ? other.done : Engine.frame > frame;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		internal string level;

		public float progress;

		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The level loads at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation load = new AsyncOperation { level = name };
			Engine.loads.Add(load);
			return load;
		}
	}

	public static class Time
	{
		public static float time { get { return Engine.frame * Engine.Step; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Engine.pressed;
		}
	}

	public static class Screen
	{
		public static int width { get { return 480; } }

		public static int height { get { return 800; } }

		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// Kept in memory. Nothing in the game saves a pref, so there is no setter.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return prefs.TryGetValue(key, out value) ? value : 0;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum FullScreenMovieControlMode { Hidden }

	public enum FullScreenMovieScalingMode { AspectFit }

	// The phone's movie player: it says which file it plays, and the game goes on in the next frame.
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Console.WriteLine("Playing movie " + path);
			return true;
		}
	}
}
