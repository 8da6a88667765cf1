// Stand-in for the Unity engine (not rebuilt): objects, components and the scene graph that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone(original as GameObject, null, null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original as GameObject, position, rotation);

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		internal Object Copy() => (Object)MemberwiseClone();

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>
		/// Equality here is by reference only, so a destroyed object's Equals(null) is false,
		/// unlike Unity, where Equals uses the same destroyed-is-null test as ==.
		/// </summary>
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (self == value)
			{
				return;
			}
			self = value;
			if (!Engine.loading)
			{
				Engine.Sync(this);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					return found;
				}
			}
			return default;
		}

		public T GetComponentInChildren<T>()
		{
			T found = activeInHierarchy ? GetComponent<T>() : default;
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
			{
				Engine.behaviours.Add(b);
				if (!Engine.loading)
				{
					Engine.Sync(this);
				}
			}
			return c;
		}

		/// <summary>Calls the method of that name on each script of this object, with value or none.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				received |= c is MonoBehaviour b && Engine.Call(b, methodName, value);
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>Finds an active object by name or by a "Parent/Child" path.</summary>
		public static GameObject Find(string name) => Engine.objects.Find(go => go.activeInHierarchy && Engine.PathIs(go.transform, name));

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.objects.Find(go => go.activeInHierarchy && go.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
				{
					return;
				}
				on = value;
				if (!Engine.loading && gameObject != null)
				{
					Engine.Sync(gameObject);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);

		public void StopAllCoroutines() => Engine.StopRoutines(this, false);

		/// <summary>Calls the named method after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) => Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, at = Time.now + time, frame = Time.frameCount });

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform up_;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => up_;
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				up_?.children.Remove(this);
				up_ = value;
				up_?.children.Add(this);
				position = pos;
				rotation = rot;
			}
		}

		public Vector3 position
		{
			// Parent scale is ignored here, so position and its setter treat every parent as
			// unscaled, unlike Unity, which applies the parent's scale.
			get => up_ == null ? localPosition : up_.position + up_.rotation * localPosition;
			set => localPosition = up_ == null ? value : Quaternion.Inverse(up_.rotation) * (value - up_.position);
		}

		public Quaternion rotation
		{
			get => up_ == null ? localRotation : up_.rotation * localRotation;
			set => localRotation = up_ == null ? value : Quaternion.Inverse(up_.rotation) * value;
		}

		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		/// <summary>Finds a child, active or not, by name or by a "Child/Grandchild" path.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t?.children.Find(c => c.name == part);
			}
			return t;
		}

		public Transform FindChild(string name) => Find(name);

		public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public float drag;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Material : Object { }

	public class AudioClip : Object { }

	/// <summary>Sound is a device: a played clip is not heard.</summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight;
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationState
	{
		public float speed = 1, time, length;
	}

	/// <summary>Holds a state per clip and keeps which clip plays; nothing is drawn.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public void AddClip(string clipName, float length) => states[clipName] = new AnimationState { length = length };

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation))
			{
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			playing = animation;
			return true;
		}

		public void CrossFade(string animation) => Play(animation);
		/// <summary>
		/// The fade length and mode are ignored and the clip switches at once, unlike Unity, which
		/// blends over fadeLength.
		/// </summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation);
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled && go.tag == "MainCamera" && go.activeInHierarchy)
					{
						return cam;
					}
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float scale = (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, 1);
			// The ray starts at the camera's position here, not on the near clip plane as in
			// Unity.
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
