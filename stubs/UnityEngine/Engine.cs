// Stand-in for the Unity engine's player loop and its small static services (not a rebuild of Unity):
// the host registers and loads a scene, then runs frames of a fixed step that advance the engine's clock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public const float deltaTime = 0.02f;
		public static double time;
		public static bool running;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static string levelToLoad;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal class Invocation {
			public MonoBehaviour target;
			public string methodName;
			public double time;
			public float repeatRate;
		}

		// The program's start: the saved PlayerPrefs are read anew.
		public static void Start(string sceneName, Action build){
			scenes[sceneName] = build;
			PlayerPrefs.Load();
			time = 0;
			running = true;
			Load(sceneName);
		}
		static void Load(string sceneName){
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			invokes.Clear();
			levelToLoad = null;
			scenes[sceneName]();
		}
		public static void Run(float seconds){
			for (var end = time + seconds; running && time < end - deltaTime / 2; ) {
				Step();
			}
		}
		public static void Step(){
			time += deltaTime;
			foreach (var behaviour in Behaviours().Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (var behaviour in Behaviours().Where(b => b.started)) {
				behaviour.Send("Update");
			}
			foreach (var invocation in invokes.ToList()) {
				if (invocation.time > time || !invokes.Contains(invocation)) continue;
				if (invocation.repeatRate < 0) invokes.Remove(invocation); else invocation.time += invocation.repeatRate;
				invocation.target.Send(invocation.methodName);
			}
			DG.Tweening.DOTween.Update(deltaTime);
			foreach (var root in destroying) {
				foreach (var o in objects.Where(o => o.transform.IsChildOf(root.transform)).ToList()) {
					o.destroyed = true;
					objects.Remove(o);
					invokes.RemoveAll(i => i.target.gameObject == o);
				}
			}
			destroying.Clear();
			if (levelToLoad != null) Load(levelToLoad);
		}
		// Active behaviours, each checked again when its turn comes, as a script may hide others.
		static IEnumerable<MonoBehaviour> Behaviours(){
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.gameObject.activeInHierarchy);
		}
		public static void Quit(){
			running = false;
			PlayerPrefs.Save();
		}
	}

	public static class Application {
		public static void LoadLevel(string name){
			Engine.levelToLoad = name;
		}
	}

	public static class Screen {
		/// <summary>
		/// This is a settable field that stays 0 until the host sets it, unlike Unity's read-only
		/// Screen.height, which reports the screen's height in pixels.
		/// </summary>
		public static int height;
	}

	public static class Debug {
		/// <summary>
		/// Writes to standard output, where Unity's Debug.Log writes to its console and player log.
		/// </summary>
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class Mathf {
		public static float Sqrt(float f){
			return (float)Math.Sqrt(f);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max){
			return min + (max - min) * random.Next(0x1000001) / 0x1000000;
		}
		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	// Int values in a plain file, a key=value line each, at $PLAYERPREFS_FILE (default: playerprefs.txt in the working folder).
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

		/// <summary>
		/// Unity loads PlayerPrefs by itself and has no public Load; here they are read only when
		/// Engine.Start calls this, so a file changed on disk counts from the next start.
		/// </summary>
		internal static void Load(){
			values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}
		public static int GetInt(string key, int defaultValue = 0){
			return values.TryGetValue(key, out var value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value){
			values[key] = value;
		}
		public static void Save(){
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
