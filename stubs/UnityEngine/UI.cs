// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events), which can't run here:
// selectables with Unity's state rules, buttons, graphics, images and texts. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> Calls = new List<UnityAction>();

		public void AddListener(UnityAction call) { Calls.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in Calls.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI
{
	public struct SpriteState
	{
		public Sprite highlightedSprite, pressedSprite, disabledSprite;
	}

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		private Sprite m_OverrideSprite;

		/// <summary>Shown in place of sprite while set.</summary>
		public Sprite overrideSprite
		{
			get { return m_OverrideSprite ? m_OverrideSprite : sprite; }
			set { m_OverrideSprite = value; }
		}

		/// <summary>Sizes the image to its sprite.</summary>
		public void SetNativeSize()
		{
			Sprite shown = overrideSprite;
			if (shown) rectTransform.sizeDelta = shown.rect.size;
		}
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public static class LayoutRebuilder
	{
		/// <summary>Nothing is laid out here, so there is nothing to rebuild.</summary>
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}

	/// <summary>
	/// Disabled while not interactable, pressed while the pointer is down on it, highlighted while the
	/// pointer is inside or it is selected, else normal; the state is passed to DoStateTransition on
	/// enable, on each pointer event (while active and interactable) and when interactable changes.
	/// </summary>
	public class Selectable : UIBehaviour
	{
		protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

		public Graphic targetGraphic;
		public SpriteState spriteState;
		private bool m_Interactable = true;
		private bool IsPointerInside, IsPointerDown, HasSelection;

		public Image image { get { return targetGraphic as Image; } }

		public bool interactable
		{
			get { return m_Interactable; }
			set
			{
				if (m_Interactable == value) return;
				m_Interactable = value;
				DoStateTransition(currentSelectionState, false);
			}
		}

		public virtual bool IsInteractable() { return m_Interactable; }

		protected SelectionState currentSelectionState
		{
			get
			{
				if (!IsInteractable()) return SelectionState.Disabled;
				if (IsPointerDown) return SelectionState.Pressed;
				return HasSelection || IsPointerInside ? SelectionState.Highlighted : SelectionState.Normal;
			}
		}

		protected override void Awake()
		{
			if (!targetGraphic) targetGraphic = GetComponent<Graphic>();
		}

		protected override void OnEnable()
		{
			HasSelection = EventSystem.current && EventSystem.current.currentSelectedGameObject == gameObject;
			DoStateTransition(currentSelectionState, true);
		}

		protected override void OnDisable()
		{
			IsPointerInside = IsPointerDown = HasSelection = false;
		}

		protected virtual void DoStateTransition(SelectionState state, bool instant) { }

		private void EvaluateAndTransitionToSelectionState()
		{
			if (IsActive() && IsInteractable()) DoStateTransition(currentSelectionState, false);
		}

		/// <summary>A press selects the object, as Unity's automatic navigation does.</summary>
		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (IsInteractable() && EventSystem.current) EventSystem.current.SetSelectedGameObject(gameObject);
			IsPointerDown = true;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			IsPointerDown = false;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnPointerEnter(PointerEventData eventData)
		{
			IsPointerInside = true;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnPointerExit(PointerEventData eventData)
		{
			IsPointerInside = false;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnSelect(BaseEventData eventData)
		{
			HasSelection = true;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void OnDeselect(BaseEventData eventData)
		{
			HasSelection = false;
			EvaluateAndTransitionToSelectionState();
		}

		public virtual void Select()
		{
			if (EventSystem.current && !EventSystem.current.alreadySelecting) EventSystem.current.SetSelectedGameObject(gameObject);
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// <summary>Invokes onClick only while active and interactable.</summary>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive() && IsInteractable()) onClick.Invoke();
		}
	}
}
