// Engine stand-in, the engine's loop: the frame runner that the start program and the tests drive. It
// loads a scene through the builder registered under its name, sends Awake, Start, Update and OnGUI to
// the scripts, resumes their coroutines, steps the tweens, passes on taps and carries out LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine {
	public static class FrameRunner {
		public const float frameSeconds = 1f / 60f;
		const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;

		class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
			public bool stopped;
		}

		public static string sceneName { get; private set; }

		public static void Register(string scene, Action build) => builders[scene] = build;

		/// <summary>Drops every object but the DontDestroyOnLoad ones, builds the scene and wakes it, in the order its objects were made.</summary>
		public static void Load(string scene) {
			if (!builders.TryGetValue(scene, out Action build)) {
				Debug.LogError("no scene named " + scene);
				return;
			}
			foreach (GameObject obj in objects.Where(o => !o.root.persistent)) {
				obj.destroyed = true;
			}
			Sweep();
			sceneName = scene;
			build();
			Awake(objects);
		}

		/// <summary>A prefab is kept out of the scene: nothing finds or wakes it, Instantiate copies it.</summary>
		public static GameObject Prefab(GameObject root) {
			root.prefab = true;
			return root;
		}

		public static void Wait(float seconds) {
			for (int i = (int)Math.Round(seconds / frameSeconds); i > 0; i--) {
				Step();
			}
		}

		public static void Step() {
			Time.frameCount++;
			Time.now += frameSeconds;
			Awake(objects);
			foreach (MonoBehaviour behaviour in Behaviours(objects).Where(b => b.enabled && !b.started)) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			Send(objects, "Update");
			foreach (Routine routine in routines.ToArray()) {
				routine.stopped |= !routine.owner;
				if (!routine.stopped && routine.frame < Time.frameCount && Time.now + 1e-6 >= routine.resumeAt) {
					Advance(routine);
				}
			}
			routines.RemoveAll(r => r.stopped);
			LeanTween.Step(frameSeconds);
			// OnGUI is sent once a frame here, after the tweens; Unity calls it once for each GUI
			// event, often several times a frame.
			Send(objects, "OnGUI");
			Sweep();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		public static GameObject Find(string name) => objects.FirstOrDefault(o => o.inScene && o.activeInHierarchy && o.name == name);
		public static GameObject[] Roots() => objects.Where(o => o.inScene && o.activeInHierarchy && o.transform.parent == null).ToArray();

		public static void Hold(GameObject obj) {
			EventTrigger trigger = obj.GetComponent<EventTrigger>();
			if (trigger && trigger.enabled) {
				Guard(() => trigger.OnPointerDown(new PointerEventData()));
			}
		}

		public static void Release(GameObject obj) {
			EventTrigger trigger = obj.GetComponent<EventTrigger>();
			if (trigger && trigger.enabled) {
				Guard(() => trigger.OnPointerUp(new PointerEventData()));
			}
		}

		public static void Tap(GameObject obj) {
			Hold(obj);
			Release(obj);
			Button button = obj.GetComponent<Button>();
			if (button && button.enabled && button.interactable) {
				Guard(button.onClick.Invoke);
			}
		}

		/// <summary>Back to a new start: no objects, no clock, and the saved keys read again from their file.</summary>
		public static void Reset() {
			foreach (GameObject obj in objects) {
				obj.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
			LeanTween.Clear();
			PlayerPrefs.Forget();
			Social.Forget();
			Advertisement.Forget();
			Time.now = 0;
			Time.frameCount = 0;
			sceneName = pendingLevel = null;
		}

		internal static void Guard(Action action) {
			try {
				action();
			} catch (Exception e) {
				Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
			}
		}

		/// <summary>Copies a whole object: new components with the public fields copied, references into the original pointed at the copy.</summary>
		internal static GameObject Clone(GameObject original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			// Only public fields are copied. Other reference fields, such as lists or arrays of
			// numbers, keep the new component's own starting values, and private fields are not
			// copied. Unity's Instantiate copies every serialized field, including private
			// [SerializeField] ones.
			foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform))) {
				for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue(pair.Key);
						if (value is Object[] array) {
							Array copied = Array.CreateInstance(field.FieldType.GetElementType(), array.Length);
							for (int i = 0; i < array.Length; i++) {
								copied.SetValue(array[i] != null && map.TryGetValue(array[i], out Object mapped) ? mapped : array[i], i);
							}
							value = copied;
						} else if (value is Object obj) {
							value = map.TryGetValue(obj, out Object mapped) ? mapped : obj;
						} else if (!(value is string) && !field.FieldType.IsValueType) {
							continue;
						}
						field.SetValue(pair.Value, value);
					}
				}
			}
			Awake(map.Values.OfType<GameObject>());
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			((RectTransform)copy.transform).sizeDelta = ((RectTransform)original.transform).sizeDelta;
			copy.transform.SetParent(parent, false);
			foreach (Component component in original.components.Where(c => !(c is Transform))) {
				map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		internal static void Destroy(GameObject obj) {
			obj.destroyed = true;
			foreach (Transform child in obj.transform.children) {
				Destroy(child.gameObject);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name, object value) {
			MethodInfo method = owner.GetType().GetMethod(name, members);
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			var routine = new Routine { owner = owner, name = name, body = (IEnumerator)method.Invoke(owner, arguments) };
			routines.Add(routine);
			Advance(routine);
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name) {
			foreach (Routine routine in routines.Where(r => r.owner == owner && r.name == name)) {
				routine.stopped = true;
			}
		}

		static void Advance(Routine routine) {
			bool more = false;
			Guard(() => more = routine.body.MoveNext());
			routine.stopped |= !more;
			routine.frame = Time.frameCount;
			routine.resumeAt = Time.now + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		static void Sweep() {
			foreach (GameObject obj in objects.Where(o => o.destroyed)) {
				obj.transform.parent?.children.Remove(obj.transform);
			}
			objects.RemoveAll(o => o.destroyed);
		}

		static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> list) =>
			list.ToArray().Where(o => o.inScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());

		static void Awake(IEnumerable<GameObject> list) {
			foreach (MonoBehaviour behaviour in Behaviours(list).Where(b => !b.awoken)) {
				behaviour.awoken = true;
				Send(behaviour, "Awake");
			}
		}

		static void Send(IEnumerable<GameObject> list, string message) {
			foreach (MonoBehaviour behaviour in Behaviours(list).Where(b => b.enabled && b.started)) {
				Send(behaviour, message);
			}
		}

		static void Send(MonoBehaviour behaviour, string message) {
			(Type, string) key = (behaviour.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method)) {
				messages[key] = method = behaviour.GetType().GetMethod(message, members, null, Type.EmptyTypes, null);
			}
			// Only a parameterless method is found, and its return value is dropped. So a Start
			// written as an IEnumerator never runs its body here, while Unity runs such a Start as
			// a coroutine.
			if (method != null && behaviour) {
				Guard(() => method.Invoke(behaviour, null));
			}
		}
	}
}
