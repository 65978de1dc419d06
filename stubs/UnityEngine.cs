// Engine stand-in: a plain replacement for the parts of the Unity engine that the game's scripts call,
// so that they build and run without Unity. Only the members the scripts use; FrameRunner.cs does the
// engine's loop. Nothing is drawn and no sound is played: images, clips and animations are names only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }
		internal virtual bool alive => !destroyed;

		public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && obj.alive;
		/// <summary>As in the engine, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original) => FrameRunner.Clone((GameObject)original);
		public static void Destroy(Object obj) => FrameRunner.Destroy((GameObject)obj);
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).root.persistent = true;
	}

	/// <summary>Every object is a UI object here: its transform is a RectTransform.</summary>
	public class GameObject : Object {
		public string tag = "Untagged";
		bool active = true;
		internal bool prefab, persistent;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") {}
		public GameObject(string name) {
			this.name = name;
			transform = new RectTransform();
			Attach(transform);
			FrameRunner.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
		internal bool inScene => !destroyed && !root.prefab;

		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component {
			if (transform is T existing) {
				return existing;
			}
			T component = (T)Activator.CreateInstance(typeof(T));
			Attach(component);
			return component;
		}
		internal Component Attach(Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			FrameRunner.objects.Where(o => o.inScene && o.activeInHierarchy && o.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => gameObject != null && gameObject.alive;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>FrameRunner sends Awake, Start, Update and OnGUI to the methods of those names.</summary>
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine(string methodName, object value = null) => FrameRunner.StartCoroutine(this, methodName, value);
		public void StopCoroutine(string methodName) => FrameRunner.StopCoroutine(this, methodName);
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>SetParent keeps the local position whatever worldPositionStays says.</summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Transform parent { get; private set; }
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];
		public void SetParent(Transform newParent, bool worldPositionStays) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}
		public int GetSiblingIndex() => parent == null ? 0 : parent.children.IndexOf(this);
		public void SetSiblingIndex(int index) {
			parent.children.Remove(this);
			parent.children.Insert(index, this);
		}
	}

	/// <summary>Anchors are at the centre: rect is sizeDelta around the pivot, anchoredPosition is localPosition.</summary>
	public class RectTransform : Transform {
		public Vector2 sizeDelta { get; set; }
		public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
		public Vector2 anchoredPosition {
			get => localPosition;
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public Vector3(float x, float y) : this(x, y, 0) {}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color red => new Color(1, 0, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Round(float f) => (float)Math.Round(f);
		public static float Abs(float f) => Math.Abs(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	/// <summary>Each frame of FrameRunner lasts deltaTime; now is the seconds run since the start.</summary>
	public static class Time {
		internal static double now;
		public static float deltaTime => FrameRunner.frameSeconds;
		public static int frameCount { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	/// <summary>Keeps its keys in PlayerPrefs.txt in the working directory, "key=value" a line: read at first use, written by Save.</summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> keys;

		static Dictionary<string, string> Keys => keys ??= File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static string GetString(string key) => Keys.TryGetValue(key, out string value) ? value : "";
		public static void SetString(string key, string value) => Keys[key] = value;
		public static void Save() => File.WriteAllLines(file, Keys.Select(pair => pair.Key + "=" + pair.Value));
		internal static void Forget() => keys = null;
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Debug.Log("LoadLevel " + name);
			FrameRunner.pendingLevel = name;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Sprite : Object {}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	/// <summary>
	/// Plain: SetTrigger and Play make the state of that name on "Base Layer" current, and every state
	/// plays the animator's blank clip, one second long unless its length is set, so normalizedTime
	/// counts the clip's loops since the state began.
	/// </summary>
	public class Animator : Behaviour {
		readonly AnimationClip placeholder = new AnimationClip { name = "placeholder" };
		double enteredAt;

		public string state { get; private set; } = "normal";

		public static int StringToHash(string name) {
			int hash = unchecked((int)2166136261);
			foreach (char c in name) {
				hash = unchecked((hash ^ c) * 16777619);
			}
			return hash;
		}
		public void SetTrigger(string name) => Play(name);
		public void Play(string stateName) {
			state = stateName;
			enteredAt = Time.now;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
			new AnimatorStateInfo { nameHash = StringToHash("Base Layer." + state), normalizedTime = (float)(Time.now - enteredAt) / placeholder.length };
		public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex) => new[] { new AnimationInfo { clip = placeholder } };
	}

	public struct AnimatorStateInfo {
		public int nameHash;
		public float normalizedTime;
	}

	public struct AnimationInfo {
		public AnimationClip clip;
	}

	public class AnimationClip : Object {
		public float length = 1;
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1;
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play(bool withChildren) => isPlaying = true;
		public void Stop(bool withChildren) => isPlaying = false;
	}

	/// <summary>There is no renderer: nothing is drawn.</summary>
	public static class GUI {
		public static void Label(Rect position, string text) {}
	}
}
