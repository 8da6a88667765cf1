// Stand-in for the Unity engine (not rebuilt): one frame loop, time, input, physics boxes, scenes,
// PlayerPrefs and the console. The host builds each scene by name and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			public string method;
			public double at;
			public int frame;
			public bool dead;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static bool loading;
		internal static string pendingScene;
		internal static Scene scene;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Runs one frame: input, physics, Start, Update, coroutines and Invoke, LateUpdate,
		/// then destroys what was destroyed and loads the scene that was asked for.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.now += Time.deltaTime;
			Input.NextFrame();
			if (Time.deltaTime > 0)
			{
				Physics.Step();
			}
			if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
			{
				foreach (IPointerClickHandler handler in hit.collider.gameObject.components.OfType<IPointerClickHandler>().ToArray())
				{
					Guard(() => handler.OnPointerClick(new PointerEventData()));
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.live && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			// Only Update and LateUpdate are sent each frame; this stub never calls FixedUpdate,
			// which Unity runs on its fixed physics step.
			Each("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!r.dead && r.frame < Time.frameCount && Time.now + 1e-6 >= r.at)
				{
					if (r.it != null)
					{
						Advance(r);
					}
					else
					{
						r.dead = true;
						Call(r.owner, r.method);
					}
				}
			}
			routines.RemoveAll(r => r.dead);
			Each("LateUpdate");
			foreach (GameObject go in doomed.OfType<GameObject>().ToArray())
			{
				Kill(go);
			}
			doomed.Clear();
			if (pendingScene != null)
			{
				Load(pendingScene);
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.live && b.started)
				{
					Call(b, message);
				}
			}
		}

		static void Load(string name)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null)
				{
					Kill(go);
				}
			}
			Physics.touching.Clear();
			scene = new Scene { name = name };
			loading = true;
			bool built = SceneManager.sceneBuilder != null && SceneManager.sceneBuilder(name);
			loading = false;
			Debug.Log(built ? "Loaded scene " + name : "Loaded scene " + name + ": this host does not build it, so it is empty");
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null)
				{
					Sync(go);
				}
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go) => new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

		static void Kill(GameObject root)
		{
			foreach (GameObject go in Tree(root).ToArray())
			{
				go.destroyed = true;
				objects.Remove(go);
				foreach (Component c in go.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour b)
					{
						behaviours.Remove(b);
						// Destroyed scripts are switched off without OnDisable or OnDestroy, which
						// Unity sends when it destroys an active object.
						b.live = false;
						StopRoutines(b, true);
					}
				}
			}
			root.transform.parent?.children.Remove(root.transform);
		}

		/// <summary>Takes a prefab out of the scene: it stays an asset until it is instantiated.</summary>
		public static void Asset(GameObject prefab)
		{
			foreach (GameObject go in Tree(prefab))
			{
				objects.Remove(go);
				behaviours.RemoveAll(b => b.gameObject == go);
			}
		}

		/// <summary>Brings the scripts under go in step with their object's state: Awake once the
		/// object is first active, OnEnable and OnDisable as they become live or not; deactivating
		/// stops their coroutines.</summary>
		internal static void Sync(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b))
				{
					continue;
				}
				if (!b.awoken && go.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				if (!go.activeInHierarchy)
				{
					StopRoutines(b, false);
				}
				bool live = go.activeInHierarchy && b.enabled;
				if (live != b.live)
				{
					b.live = live;
					Call(b, live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Sync(child.gameObject);
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator it)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return;
			}
			Routine r = new Routine { owner = owner, it = it };
			routines.Add(r);
			Advance(r);
		}

		internal static void StopRoutines(MonoBehaviour owner, bool invokes)
		{
			foreach (Routine r in routines)
			{
				if (r.owner == owner && (invokes || r.it != null))
				{
					r.dead = true;
				}
			}
		}

		static void Advance(Routine r)
		{
			if (!Guard(() => r.dead = !r.it.MoveNext()))
			{
				r.dead = true;
			}
			r.frame = Time.frameCount;
			r.at = Time.now + (r.it.Current is WaitForSeconds wait ? wait.seconds : 0);
		}

		/// <summary>Calls a script's method by name, private or not, with arg converted to its one
		/// parameter; false when the script has no such method.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg = null)
		{
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				}
				methods[(b.GetType(), name)] = m;
			}
			if (m == null)
			{
				return false;
			}
			ParameterInfo[] ps = m.GetParameters();
			Guard(() =>
			{
				Type type = ps.Length == 0 ? null : ps[0].ParameterType;
				object value = type == null ? null : arg == null ? (type.IsValueType ? Activator.CreateInstance(type) : null)
					: type.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
				m.Invoke(b, type == null ? null : new[] { value });
			});
			return true;
		}

		/// <summary>Runs a piece of script; an exception is printed as Unity's console would, and
		/// the frame goes on.</summary>
		static bool Guard(Action action)
		{
			try
			{
				action();
				return true;
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null)
				{
					e = e.InnerException;
				}
				Debug.LogError(e.GetType().Name + ": " + e.Message + "\n  " + e.StackTrace?.Split('\n')[0].Trim());
				return false;
			}
		}

		/// <summary>Copies an object with its children and components, pointing references inside
		/// the copy at the copy, named "X(Clone)"; it wakes at once unless a scene is being built.</summary>
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			bool was = loading;
			loading = true;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			foreach (Object c in map.Values)
			{
				for (Type t = c.GetType(); c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						if (value is Object o && map.TryGetValue(o, out Object mapped))
						{
							f.SetValue(c, mapped);
						}
						else if (value is Object[] array)
						{
							Object[] copied = (Object[])array.Clone();
							for (int i = 0; i < copied.Length; i++)
							{
								if ((object)copied[i] != null && map.TryGetValue(copied[i], out mapped))
								{
									copied[i] = mapped;
								}
							}
							f.SetValue(c, copied);
						}
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position ?? original.transform.position;
			copy.transform.rotation = rotation ?? original.transform.rotation;
			loading = was;
			if (!was)
			{
				Sync(copy);
			}
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, self = source.self };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					Component k = (Component)c.Copy();
					k.gameObject = go;
					go.components.Add(k);
					map[c] = k;
					if (k is MonoBehaviour b)
					{
						b.awoken = b.live = b.started = false;
						behaviours.Add(b);
					}
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, go.transform, map);
			}
			return go;
		}

		/// <summary>True when t is named by path: its name, or "Parent/Child", or "/Root/Child".</summary>
		public static bool PathIs(Transform t, string path)
		{
			string[] parts = path.Split('/');
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (i == 0 && parts[0] == "" && parts.Length > 1)
				{
					return t == null;
				}
				if (t == null || t.name != parts[i])
				{
					return false;
				}
				t = t.parent;
			}
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Each frame lasts 0.02 s of real time.</summary>
	public static class Time
	{
		internal static double now;
		internal static int frameCount;
		public static float timeScale = 1;
		/// <summary>
		/// Unity measures this from each real frame; here it never varies, so command timings are
		/// the same on every run.
		/// </summary>
		public static float unscaledDeltaTime => 0.02f;
		public static float deltaTime => unscaledDeltaTime * timeScale;
		public static float time => (float)now;
	}

	/// <summary>
	/// Only these four keys exist here, while Unity's KeyCode names every key, so Enum.Parse fails
	/// for any other name.
	/// </summary>
	public enum KeyCode { None, Return, Escape, R }

	/// <summary>The host presses keys and clicks; each lasts the frames that Unity would report.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool click, mouseDown;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		/// <summary>The key goes down on the next frame and up on the one after.</summary>
		public static void Press(KeyCode key) => queued.Add(key);

		/// <summary>The left button goes down at this screen point on the next frame.</summary>
		public static void Click(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			click = true;
		}

		internal static void NextFrame()
		{
			up.Clear();
			up.UnionWith(down);
			down.Clear();
			down.UnionWith(queued);
			queued.Clear();
			mouseDown = click;
			click = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		/// <summary>
		/// Errors go to standard output like plain logs; Unity's console marks them as errors.
		/// </summary>
		public static void LogError(object message) => Console.WriteLine(message);
		/// <summary>
		/// Draws nothing in this stub; in Unity the ray shows in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, where Unity reports the actual screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Handheld
	{
		/// <summary>
		/// Only logs; Unity vibrates the device.
		/// </summary>
		public static void Vibrate() => Debug.Log("Vibrate");
	}

	public static class Application
	{
		public static void LoadLevel(string name) => SceneManager.LoadScene(name);

		/// <summary>The browser is a host: the address is printed.</summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		/// <summary>The renderer is not rebuilt: the file is a blank image.</summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			// superSize is ignored here; Unity multiplies the screenshot's resolution by it.
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
			Debug.Log("Screenshot " + filename);
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, so values last between runs.</summary>
	public static class PlayerPrefs
	{
		const string Path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists(Path)
			? File.ReadAllLines(Path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Prefs.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			// Each SetInt rewrites the whole file as key=value lines at once; Unity keeps values
			// in memory until PlayerPrefs.Save or quitting.
			File.WriteAllLines(Path, Prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			File.Delete(Path);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box of size around its object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Boxes() => Engine.objects.Where(go => go.activeInHierarchy)
			.SelectMany(go => go.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();

		static bool HasBody(Transform t) => t != null && (t.GetComponent<Rigidbody>() != null || HasBody(t.parent));

		/// <summary>Pairs that begin or stop overlapping, one with a Rigidbody, get the trigger
		/// messages when either is a trigger, else the collision messages.</summary>
		internal static void Step()
		{
			// Only Enter and Exit messages are sent; unlike Unity there is no OnTriggerStay or
			// OnCollisionStay.
			List<BoxCollider> boxes = Boxes();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if ((HasBody(a.transform) || HasBody(b.transform)) && Overlap(a, b, out _))
					{
						now.Add((a, b));
					}
				}
			}
			HashSet<(BoxCollider, BoxCollider)> before = touching;
			touching = now;
			foreach ((BoxCollider a, BoxCollider b) in now.Where(p => !before.Contains(p)))
			{
				Tell(a, b, "Enter");
			}
			foreach ((BoxCollider a, BoxCollider b) in before.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)))
			{
				Tell(a, b, "Exit");
			}
		}

		static bool Overlap(BoxCollider a, BoxCollider b, out Vector3 middle)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position;
			middle = (pa + pb) / 2;
			for (int k = 0; k < 3; k++)
			{
				// Boxes here ignore rotation, scale and any centre offset, while Unity's
				// BoxCollider turns and scales with its transform and can be offset by its center.
				if (Math.Abs(pa[k] - pb[k]) >= (a.size[k] + b.size[k]) / 2)
				{
					return false;
				}
			}
			float[] m = new float[3];
			for (int k = 0; k < 3; k++)
			{
				m[k] = (Math.Max(pa[k] - a.size[k] / 2, pb[k] - b.size[k] / 2) + Math.Min(pa[k] + a.size[k] / 2, pb[k] + b.size[k] / 2)) / 2;
			}
			middle = new Vector3(m[0], m[1], m[2]);
			return true;
		}

		static void Tell(BoxCollider a, BoxCollider b, string phase)
		{
			Overlap(a, b, out Vector3 point);
			foreach ((BoxCollider self, BoxCollider other) in new[] { (a, b), (b, a) })
			{
				object arg = a.isTrigger || b.isTrigger ? other : new Collision { gameObject = other.gameObject, transform = other.transform, contacts = new[] { new ContactPoint { point = point } } };
				string message = (a.isTrigger || b.isTrigger ? "OnTrigger" : "OnCollision") + phase;
				foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
				{
					Engine.Call(script, message, arg);
				}
			}
		}

		/// <summary>Finds the nearest box that the ray enters within maxDistance; a box that holds
		/// the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			foreach (BoxCollider box in Boxes())
			{
				Vector3 c = box.transform.position;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int axis = 0;
				for (int k = 0; k < 3; k++)
				{
					float o = origin[k] - c[k], e = box.size[k] / 2;
					if (Math.Abs(d[k]) < 1e-9)
					{
						far = Math.Abs(o) > e ? float.NegativeInfinity : far;
						continue;
					}
					float t1 = (-e - o) / d[k], t2 = (e - o) / d[k];
					if (Math.Min(t1, t2) > near)
					{
						near = Math.Min(t1, t2);
						axis = k;
					}
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance))
				{
					float sign = d[axis] > 0 ? -1 : 1;
					hitInfo = new RaycastHit { point = origin + d * near, distance = near, collider = box, normal = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0) };
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		/// <summary>
		/// Always under Assets/Scenes here; Unity gives the scene asset's real path.
		/// </summary>
		public string path => "Assets/Scenes/" + name + ".unity";

		public GameObject[] GetRootGameObjects() => Engine.objects.Where(go => go.transform.parent == null).ToArray();
	}

	public static class SceneManager
	{
		/// <summary>The host's hook: builds the named scene's objects and says whether it could.</summary>
		public static Func<string, bool> sceneBuilder;

		/// <summary>Loads by name or path at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Engine.pendingScene = System.IO.Path.GetFileNameWithoutExtension(sceneName);

		/// <summary>
		/// The index is ignored and the one loaded scene comes back, whereas Unity returns the
		/// scene at that index among the loaded ones.
		/// </summary>
		public static Scene GetSceneAt(int index) => Engine.scene;
		public static Scene GetActiveScene() => Engine.scene;
	}
}
