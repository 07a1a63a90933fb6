// Stand-in for the Unity engine's event system (UnityEngine.EventSystems), which can't run here:
// the selection and the event data that the host hands to the UI's handlers.
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void OnDisable() { }

		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public class BaseEventData
	{
		private readonly EventSystem EventSystem;

		public BaseEventData(EventSystem eventSystem) { EventSystem = eventSystem; }

		public GameObject selectedObject
		{
			get { return EventSystem.currentSelectedGameObject; }
			set { EventSystem.SetSelectedGameObject(value); }
		}
	}

	public class PointerEventData : BaseEventData
	{
		public bool eligibleForClick;
		public GameObject pointerDrag;
		public GameObject pointerPress;

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public class EventSystem : UIBehaviour
	{
		private GameObject m_CurrentSelected;

		/// <summary>The event system enabled last.</summary>
		public static EventSystem current { get; set; }

		public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }

		/// <summary>True while a selection is being made; a nested selection is refused.</summary>
		public bool alreadySelecting { get; private set; }

		protected override void OnEnable() { current = this; }

		protected override void OnDisable() { if (current == this) current = null; }

		/// <summary>Calls OnDeselect on the Selectables of the old selection, then OnSelect on those of the new.</summary>
		public void SetSelectedGameObject(GameObject selected)
		{
			if (alreadySelecting)
			{
				Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
				return;
			}
			if (selected == m_CurrentSelected) return;
			alreadySelecting = true;
			var eventData = new BaseEventData(this);
			if (m_CurrentSelected)
			{
				foreach (Selectable s in m_CurrentSelected.Components.OfType<Selectable>().ToArray()) s.OnDeselect(eventData);
			}
			m_CurrentSelected = selected;
			if (selected)
			{
				foreach (Selectable s in selected.Components.OfType<Selectable>().ToArray()) s.OnSelect(eventData);
			}
			alreadySelecting = false;
		}
	}
}
