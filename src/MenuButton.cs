/*
 * Extends the UI button so that each selection state also swaps sprites on a list of extra images
 * and recolors a text label, and so that hovering and clicking play menu sounds. Pointer entry
 * stores the event data. The later state transition reads it to ignore a highlight while the
 * pointer is pressing or dragging from another object. Label colors come from the shared game
 * settings instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MenuButton : Button
{
    /// <summary>
    /// Invoked on every pointer click before the base handling, whether or not the button is
    /// interactable.
    /// </summary>
    public Action OnPointerClickAction;

    public Text MyText;

    /// <summary>
    /// Last pointer data seen on entry, kept so DoStateTransition can tell whether the pointer
    /// arrived while pressing or dragging.
    /// </summary>
    protected PointerEventData MyPointerEventData;
    public List<TargetImageSet> TargetImageSets = new List<TargetImageSet>();

    /// <summary>
    /// One image with a sprite per state; a null sprite for a state hides the image while that
    /// state applies.
    /// </summary>
    [Serializable]
    public class TargetImageSet
    {
        public Image TargetImage;
        public Sprite DefaultSprite;
        public Sprite HighlightedSprite;
        public Sprite PressedSprite;
        public Sprite DisableSprite;
    }

    // Use this for initialization
    void Awake()
    {
        base.Awake();

        // Falls back to the first Text among children, inactive ones included, when none is
        // assigned.
        if (this.MyText == null) this.MyText = GetComponentInChildren<Text>(true);
    }

    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        // Do not cancel the transition if we are the one that got hovered on when it was already being hovered by someone else
        // This can happen when the mouse exit and enter back on a button without it going to 'normal' state
        // It could also happens when two buttons are overlapping
        if (Application.isPlaying && GameSettings.Instance)
            if (interactable && state == SelectionState.Highlighted && MyPointerEventData != null)
                if (MyPointerEventData.eligibleForClick || MyPointerEventData.pointerDrag != null)
                    if (MyPointerEventData.pointerPress != gameObject) return;

        base.DoStateTransition(state, instant);

        if (Application.isPlaying)
        {
            // Color the sprite
            if (TargetImageSets.Count > 0)
            {
                foreach (var targetImageSet in TargetImageSets)
                {
                    if (!targetImageSet.TargetImage) continue;

                    // Disabled is checked first, so a non-interactable button shows DisableSprite
                    // even when highlighted or pressed; any state not listed leaves the sprite
                    // unchanged.
                    if (!interactable || state == SelectionState.Disabled)
                    {
                        if (targetImageSet.TargetImage.sprite != targetImageSet.DisableSprite)
                            targetImageSet.TargetImage.sprite = targetImageSet.DisableSprite;
                    }
                    else if (state == SelectionState.Normal)
                    {
                        if (targetImageSet.TargetImage.sprite != targetImageSet.DefaultSprite)
                            targetImageSet.TargetImage.sprite = targetImageSet.DefaultSprite;
                    }
                    else if (interactable && state == SelectionState.Highlighted)
                    {
                        if (targetImageSet.TargetImage.sprite != targetImageSet.HighlightedSprite)
                            targetImageSet.TargetImage.sprite = targetImageSet.HighlightedSprite;
                    }
                    else if (interactable && state == SelectionState.Pressed)
                    {
                        if (targetImageSet.TargetImage.sprite != targetImageSet.PressedSprite)
                            targetImageSet.TargetImage.sprite = targetImageSet.PressedSprite;
                    }

                    // Follows the sprite after the swap, so a set with no DisableSprite vanishes
                    // while disabled and returns once a state with a sprite applies.
                    targetImageSet.TargetImage.enabled = (targetImageSet.TargetImage.sprite != null);
                }
            }

            // Color the label
            if (MyText && GameSettings.Instance)
            {
                // Same order as the sprites; the label is left unchanged when no settings instance
                // exists.
                if (!interactable || state == SelectionState.Disabled)
                {
                    if (MyText.color != GameSettings.Instance.FontColorDisabled)
                        MyText.color = GameSettings.Instance.FontColorDisabled;
                }
                else if (state == SelectionState.Normal)
                {
                    if (MyText.color != GameSettings.Instance.FontColorNormal)
                        MyText.color = GameSettings.Instance.FontColorNormal;
                }
                else if (interactable && state == SelectionState.Highlighted)
                {
                    if (MyText.color != GameSettings.Instance.FontColorHighlighted)
                        MyText.color = GameSettings.Instance.FontColorHighlighted;
                }
                else if (interactable && state == SelectionState.Pressed)
                {
                    if (MyText.color != GameSettings.Instance.FontColorPressed)
                        MyText.color = GameSettings.Instance.FontColorPressed;
                }
            }
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // A click on a non-interactable button still plays a sound, the disabled one.
        SoundManager.Instance.PlayMenuSound((!this.interactable) ? "ButtonClickDisabled" : "ButtonClick");
        if (OnPointerClickAction != null) OnPointerClickAction();
        base.OnPointerClick(eventData);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        // Stored before the base call, whose state transition reads it. Example: entering while
        // holding a press that began on another object skips the sound, while re-entering the
        // button that was pressed plays it.
        MyPointerEventData = eventData;
        // we play a sound only if the mouse is just entering the button, not when a draging entered it
        if (interactable)
            if ((!MyPointerEventData.eligibleForClick && MyPointerEventData.pointerDrag == null) || MyPointerEventData.pointerPress == gameObject)
                SoundManager.Instance.PlayMenuSound("ButtonHighlight");

        base.OnPointerEnter(eventData);
    }
}
