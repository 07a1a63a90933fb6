/*
 * Extends the UI Button with label colors per selection state, a scale-up on select, menu sounds,
 * and guards against taps while scrolling or dragging. DoStateTransition and the pointer handlers
 * take their colors from GameSettings, while SetInteractable uses the colors captured from the
 * inspector in Awake. The pointer event seen on enter is kept so DoStateTransition can refuse a
 * highlight that belongs to a press on another object. CanOnClick gates clicks and the click
 * sound; Update recomputes it each frame from movement, and FallDown and GetUp also set it around
 * their slide.
 */
using Rewired;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Button that colors its label by selection state and plays menu sounds.
/// </summary>
public class SimpleButton : Button
{
    /// <summary>
    /// Selected and Highlighted button size
    /// </summary>
    private static float SelectedScale = 1.2f;
    public Action OnPointerClickAction;

    private RectTransform Rect;

    private float DefaultWidth;     //width in inspector
    private float DefaultY;         // Y position in inspector

    private Image Image;           // main image of button
    private Text ButtonLabel;  // main text component
    private I2.Loc.Localize Localization;       // main localization comp

    public int Index;   // index in list

    public Sprite Normal;   // NOT USED
    public Sprite Selected; // NOT USED
    public Image Icon;

    //OS controller GamePAdObjController
    private OSGamePadUIObjectController GamePadUIObjectController;

    private Color ActiveColor;
    private Color DisabledColor;
    private Color ActiveIconColor;
    private Color DisabledIconColor;

    protected PointerEventData MyPointerEventData;

    public bool CanOnClick = true;
    private Vector2 PrevPos = Vector2.zero;

    protected override void Awake()
    {
        Rect = GetComponent<RectTransform>();
        Image = GetComponent<Image>();
        ButtonLabel = GetComponentInChildren<Text>();
        Localization = GetComponentInChildren<I2.Loc.Localize>();

        DefaultWidth = Rect.sizeDelta.x;
        DefaultY = Rect.localPosition.y;
        DefaultY = Rect.anchoredPosition.y;

        if (ButtonLabel != null)
        {
            // Disabled colors are the inspector colors at half alpha. Without a label or icon,
            // those colors stay default.
            DisabledColor = ActiveColor = ButtonLabel.color;
            DisabledColor.a = 0.5f;
        }
        if (Icon)
        {
            DisabledIconColor = ActiveIconColor = Icon.color;
            DisabledIconColor.a = 0.5f;
        }

        //fetch GamePAdObjController
        GamePadUIObjectController = GetComponentInChildren<OSGamePadUIObjectController>(true);

        CanOnClick = true;
    }

    /// <summary>
    /// Fixes mobile tap bug in ancivent scrollview when moving L/R
    /// </summary>
    private void Update()
    {
        // Any change in position since the last frame, as when a scroll view carries the button,
        // blocks clicks for that frame. One still frame allows them again.
        if (PrevPos != ((RectTransform)transform).anchoredPosition)
        {
            CanOnClick = false;
            PrevPos = ((RectTransform)transform).anchoredPosition;
        }
        else
        {
            CanOnClick = true;
        }
    }

    /// <summary>
    /// Shifts the button 200 units below its current position, so each call moves it further.
    /// </summary>
    public void SetupUnderCamera()
    {
        Vector2 pos = Rect.anchoredPosition;
        pos.y = pos.y - 200.0f;
        Rect.anchoredPosition = pos;
    }

    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        // A highlight is skipped entirely when the pointer is mid-click or dragging and pressed
        // another object. This keeps a sweep across buttons in a scroll rect from highlighting
        // them.
        if (Application.isPlaying && GameSettings.Instance && interactable && state == SelectionState.Highlighted && MyPointerEventData != null)//our code to fix drag&&click issues
        {
            if (MyPointerEventData.eligibleForClick || MyPointerEventData.pointerDrag != null)
                if (MyPointerEventData.pointerPress != gameObject)
                {
                    return;
                }
        }


        base.DoStateTransition(state, instant);

        // After the base transition, the label takes the GameSettings color for the state, and the
        // gamepad controller receives the same state. Selected matches no branch and changes
        // nothing here. The inequality checks skip assigning an unchanged color.
        if (ButtonLabel && GameSettings.Instance)
        {
            if (!interactable || state == SelectionState.Disabled)
            {
                if (ButtonLabel.color != GameSettings.Instance.FontColorDisabled)
                {
                    ButtonLabel.color = GameSettings.Instance.FontColorDisabled;
                }
                if (GamePadUIObjectController)
                {
                    GamePadUIObjectController.UpdateState(OSGamePadUIObjectController.SelectionState.Disabled);
                }

            }
            else if (state == SelectionState.Normal)
            {
                if (ButtonLabel.color != GameSettings.Instance.FontColorNormal)
                {
                    ButtonLabel.color = GameSettings.Instance.FontColorNormal;
                }
                if (GamePadUIObjectController)
                {
                    GamePadUIObjectController.UpdateState(OSGamePadUIObjectController.SelectionState.Normal);
                }

            }
            else if (state == SelectionState.Highlighted)
            {
                if (ButtonLabel.color != GameSettings.Instance.FontColorHighlighted)
                {
                    ButtonLabel.color = GameSettings.Instance.FontColorHighlighted;
                }
                if (GamePadUIObjectController)
                {
                    GamePadUIObjectController.UpdateState(OSGamePadUIObjectController.SelectionState.Highlighted);
                }

            }
            else if (state == SelectionState.Pressed)
            {
                if (ButtonLabel.color != GameSettings.Instance.FontColorPressed)
                {
                    ButtonLabel.color = GameSettings.Instance.FontColorPressed;
                }
                if (GamePadUIObjectController)
                {
                    GamePadUIObjectController.UpdateState(OSGamePadUIObjectController.SelectionState.Pressed);
                }
            }
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (CanOnClick)
        {
            // The action runs before the interactable check, so it fires even on a disabled
            // button.
            if (OnPointerClickAction != null)
            {
                OnPointerClickAction();
            }
            // A disabled button only plays a sound. The base call is skipped, so onClick listeners
            // are not raised.
            if (!interactable)
            {
                SoundManager.Instance.PlayMenuSound("ButtonClickDisabled");
                return;
            }

            base.OnPointerClick(eventData);
        }
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        MyPointerEventData = eventData;
        base.OnPointerEnter(eventData);

        if (!interactable)
        {
            return;
        }

        // Only for pressed event on this object, since in a scrollrect we can press down over button and then just drag ... we dont want this button to select
        if (!MyPointerEventData.eligibleForClick && MyPointerEventData.pointerDrag == null || MyPointerEventData.pointerPress == gameObject)
        {
            // Reached when no press or drag is in progress, or when the press is on this button
            // (&& binds tighter than ||). Under digital navigation, the selected button shows the
            // pressed color. Otherwise the label takes the highlight color unless a selection
            // exists and the left mouse button is held.
            if (OSInputController.Instance && OSInputController.Instance.IsDigitalNavigationActive && EventSystem.current && EventSystem.current.currentSelectedGameObject && EventSystem.current.currentSelectedGameObject == gameObject)
            {
                ButtonLabel.color = GameSettings.Instance.FontColorPressed;
            }
            else if (!EventSystem.current || !EventSystem.current.currentSelectedGameObject || !eventData.selectedObject || !Input.GetMouseButton(0))
            {
                ButtonLabel.color = GameSettings.Instance.FontColorHighlighted;
            }
        }
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        if (interactable)
        {
            // A button that navigation still selects stays highlighted. Leaving any button that is
            // not the event's selected object returns the label to normal. If the button is
            // selected and being dragged, the image shows the pressed sprite.
            if (OSInputController.Instance && OSInputController.Instance.IsDigitalNavigationActive && EventSystem.current && EventSystem.current.currentSelectedGameObject && EventSystem.current.currentSelectedGameObject == gameObject)
            {
                ButtonLabel.color = GameSettings.Instance.FontColorHighlighted;
            }
            // Only for pressed event, same as in OnPointerEnter
            else if (!eventData.selectedObject || eventData.selectedObject != gameObject)
            {
                ButtonLabel.color = GameSettings.Instance.FontColorNormal;
            }
            else if (eventData.pointerDrag == gameObject)
            {
                image.overrideSprite = spriteState.pressedSprite;
            }
        }

    }

    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);

        // Scales from 1 to SelectedScale (1.2) over 0.1 s through ScaleMe; deselecting runs the
        // reverse tween.
        LeanTween.value(gameObject, ScaleMe, 1.0f, SelectedScale, 0.1f); //scale during 100ms to super flt
        SoundManager.Instance.PlayMenuSound("ButtonHighlight");

        if (interactable)
        {
            // Navigation mode uses the highlight color; pointer selection uses the pressed color.
            if (OSInputController.Instance && OSInputController.Instance.IsDigitalNavigationActive)
            {
                ButtonLabel.color = GameSettings.Instance.FontColorHighlighted;
            }
            else
            {
                ButtonLabel.color = GameSettings.Instance.FontColorPressed;
            }
        }

    }
    /// <summary>
    /// This parameterless overload only runs the shrink tween and leaves selection state untouched.
    /// </summary>
    public void OnDeselect() //overloading to not break base code for normal button
    {
        LeanTween.value(gameObject, ScaleMe, SelectedScale, 1.0f, 0.1f);

    }
    public override void OnDeselect(BaseEventData eventData)
    {
        base.OnDeselect(eventData);
        OnDeselect();
        ButtonLabel.color = GameSettings.Instance.FontColorNormal;
        // Clears the selection only if it still points here and no SetSelectedGameObject is in
        // progress, since the event system refuses a nested selection change.
        if (EventSystem.current && EventSystem.current.currentSelectedGameObject && EventSystem.current &&
            EventSystem.current.currentSelectedGameObject == gameObject && !EventSystem.current.alreadySelecting)
        {
            EventSystem.current.SetSelectedGameObject(null);
        }
    }

    private void ScaleMe(float factor)
    {
        transform.localScale = Vector3.one * factor;
    }

    public void OnClick()
    {
        // The click sound depends only on CanOnClick, not on interactable.
        if (CanOnClick)
        {
            SoundManager.Instance.PlayMenuSound("ButtonClick");
        }
    }

    public void FallDown(float delay)
    {
        // Clicks are blocked at once. The 0.4 s drop to Y -200 starts after the delay.
        CanOnClick = false;

        LeanTween.moveY(Rect, -200.0f, 0.4f).setDelay(delay);
    }

    public void GetUp(float delay)
    {
        // Returns the button to the anchored Y saved in Awake, and re-allows clicks only once the
        // move ends.
        LeanTween.moveY(Rect, DefaultY, 0.4f).setDelay(delay).setOnComplete(OnGetUp);
    }

    private void OnGetUp()
    {
        CanOnClick = true;
    }

    public void Shrink()
    {
    }

    public void SetText(string text)
    {
        ButtonLabel.text = text;
    }

    public void SetTextAndIcon(string text, Sprite sprite)
    {
        ButtonLabel.text = text;
        Icon.sprite = sprite;
    }

    public void SetIcon(Sprite sprite)
    {
        Icon.sprite = sprite;
    }

    public void SetTerm(string term)
    {
        Localization.SetTerm(term);
    }

    /// <summary>
    /// SetInteractable of Button
    /// <see cref="OnClick"/> could be still called, so check everywhere if <see cref="Button.interactable"/> is true!
    /// </summary>
    /// <param name="interactableToSet"></param>
    public void SetInteractable(bool interactableToSet)
    {
        // The label and icon take the inspector-based colors from Awake, not the GameSettings
        // state colors, until the next state transition repaints the label.
        interactable = interactableToSet;
        if (ButtonLabel)
        {
            ButtonLabel.color = interactableToSet ? ActiveColor : DisabledColor;
        }
        if (Icon)
        {
            Icon.color = interactableToSet ? ActiveIconColor : DisabledIconColor;
        }
    }
}
