// Engine stand-in, UI and events: UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems with
// the members the scripts call. Nothing is drawn; FrameRunner passes on the presses and clicks.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent {
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) => calls.Add(call);
		public void RemoveListener(UnityAction call) => calls.Remove(call);
		public void Invoke() {
			foreach (UnityAction call in calls.ToArray()) {
				call();
			}
		}
	}

	public class UnityEvent<T0> {
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) {
			foreach (UnityAction<T0> call in calls.ToArray()) {
				call(arg0);
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent : Events.UnityEvent {}
	}

	public class Outline : Behaviour {}

	public class ScrollRect : Behaviour {
		public bool horizontal = true, vertical = true;
	}
}

namespace UnityEngine.EventSystems {
	public class BaseEventData {}

	public class PointerEventData : BaseEventData {}

	/// <summary>
	/// This stub has only press and release. Unity's EventTriggerType also has click, drag, scroll,
	/// select and other events.
	/// </summary>
	public enum EventTriggerType { PointerDown, PointerUp }

	public class EventTrigger : Behaviour {
		public List<Entry> triggers = new List<Entry>();

		public class Entry {
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public class TriggerEvent : Events.UnityEvent<BaseEventData> {}

		public void OnPointerDown(PointerEventData eventData) => Fire(EventTriggerType.PointerDown, eventData);
		public void OnPointerUp(PointerEventData eventData) => Fire(EventTriggerType.PointerUp, eventData);

		void Fire(EventTriggerType id, BaseEventData eventData) {
			foreach (Entry entry in triggers.ToArray()) {
				if (entry.eventID == id) {
					entry.callback.Invoke(eventData);
				}
			}
		}
	}
}
