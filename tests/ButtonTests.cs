/*
 * Exercises two button components by building each under the shared scene harness, sending pointer
 * events by hand and asserting on the sprite, label colour, played sound and click counters after
 * each step. MenuButtonTests walks one button through normal, highlighted, pressed, clicked and
 * non-interactable states in a single test. SimpleButtonTests builds a button with a label, a
 * gamepad hint and the input objects in its constructor, then runs an extra frame before each
 * test. The expected label colours are the harness constants, which the harness also writes into
 * the settings.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuButtonTests : SceneTest
{
	[Fact]
	public void SwapsSpritesRecoloursItsLabelAndPlaysItsSoundsPerState()
	{
		// An EventSystem is added so Pointer() has an EventSystem.current to build its event data
		// from.
		Add<EventSystem>("EventSystem");
		// Image is added beside the button so the image set below can target the button's own
		// graphic.
		var button = Add<MenuButton>("Button", null, typeof(Image));
		Text label = Add<Text>("Label", button.transform);
		Image image = button.GetComponent<Image>();
		// The assertions read back each sprite's name, so the names are what identify the state
		// shown.
		button.TargetImageSets.Add(new MenuButton.TargetImageSet { TargetImage = image, DefaultSprite = Sprite.Create("Default", 9, 9), HighlightedSprite = Sprite.Create("Highlighted", 9, 9), PressedSprite = Sprite.Create("Pressed", 9, 9) });
		// actions counts OnPointerClickAction and clicks counts onClick listeners, so the last
		// step can tell the two apart.
		int actions = 0, clicks = 0;
		button.OnPointerClickAction = () => actions++;
		button.onClick.AddListener(() => clicks++);
		Begin();
		Assert.Equal(("Default", Normal), (image.sprite.name, label.color));

		// A press that started on another object passes over: no highlight, no sound.
		PointerEventData drag = Pointer();
		// eligibleForClick together with a pointerPress on another object describes a press held
		// from elsewhere passing over this button.
		drag.eligibleForClick = true;
		drag.pointerPress = new GameObject("Other");
		button.OnPointerEnter(drag);
		// Played() being null shows no clip reached the sound manager's source since setup.
		Assert.Equal(("Default", Normal, null), (image.sprite.name, label.color, Played()));
		button.OnPointerExit(drag);

		// A fresh pointer has no press object, so this enter is a plain hover.
		PointerEventData pointer = Pointer();
		button.OnPointerEnter(pointer);
		Assert.Equal(("Highlighted", Highlighted, "ButtonHighlight"), (image.sprite.name, label.color, Played()));
		button.OnPointerDown(pointer);
		Assert.Equal(("Pressed", Pressed), (image.sprite.name, label.color));
		// Up then Click is the order the event system sends them; the click bumps both counters
		// once.
		button.OnPointerUp(pointer);
		button.OnPointerClick(pointer);
		Assert.Equal((1, 1, "ButtonClick"), (actions, clicks, Played()));

		// Not interactable: the disabled sprite is left null, so the image hides; the action
		// still runs, the click does not.
		button.interactable = false;
		// Setting interactable changes the look at once, with no frame run.
		Assert.Equal((Disabled, false), (label.color, image.enabled));
		button.OnPointerClick(pointer);
		// A separate disabled-click sound is expected for the click that is refused.
		Assert.Equal((2, 1, "ButtonClickDisabled"), (actions, clicks, Played()));
	}
}

public class SimpleButtonTests : SceneTest
{
	/// <summary>
	/// xUnit builds a new instance per test, so these fields and the scene are fresh for each test.
	/// </summary>
	private readonly SimpleButton Button;
	private readonly Text Label;
	private readonly OSGamePadUIObjectController Hint;
	private int Clicks;

	public SimpleButtonTests()
	{
		Add<EventSystem>("EventSystem");
		// AddIcons gives the input controller the BtnA_* sprites the hint swaps in per state.
		AddIcons(Add<OSInputController>("Input"));
		Add<OSGamePadObjectsActivator>("GamePadObjects");
		Button = Add<SimpleButton>("Button", null, typeof(Image));
		// The start height of 30 is where the fall-down test expects the button to come back to.
		Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 30f);
		Label = Add<Text>("Label", Button.transform);
		// SetInteractableDimsTheLabelAndDisablesTheHint expects this colour, not the Normal state
		// colour, as the base it dims and restores.
		Label.color = new Color(0.2f, 0.4f, 0.6f);
		Hint = Add<OSGamePadUIObjectController>("Hint", Button.transform, typeof(Image));
		Hint.GetComponent<Image>().sprite = Sprite.Create("BtnA_Normal", 48, 48);
		Button.onClick.AddListener(() => Clicks++);
		Begin();
		// A second frame with the button unmoved, before any test moves it.
		UnityHost.RunFrame(0.1f);
	}

	[Fact]
	public void ColoursItsLabelAndSetsItsHintStatePerState()
	{
		// Before any pointer event the label is Normal and the hint is in its Normal state.
		Assert.Equal((Normal, OSGamePadUIObjectController.SelectionState.Normal), (Label.color, Hint.CurrentState));
		PointerEventData pointer = Pointer();
		Button.OnPointerEnter(pointer);
		Assert.Equal((Highlighted, "BtnA_Highlighted"), (Label.color, Hint.GetComponent<Image>().sprite.name));
		// Setting pointerPress to the button makes the press its own; the down then makes it the
		// EventSystem's selection.
		pointer.pointerPress = Button.gameObject;
		Button.OnPointerDown(pointer);
		Assert.Equal((Pressed, OSGamePadUIObjectController.SelectionState.Pressed, "ButtonHighlight"), (Label.color, Hint.CurrentState, Played()));
		Assert.Equal(Button.gameObject, EventSystem.current.currentSelectedGameObject);
		Button.OnPointerUp(pointer);
		Button.OnPointerClick(pointer);
		Assert.Equal(1, Clicks);
		// Label and hint are checked only after both the exit and clearing the selection.
		Button.OnPointerExit(pointer);
		EventSystem.current.SetSelectedGameObject(null);
		Assert.Equal((Normal, OSGamePadUIObjectController.SelectionState.Normal), (Label.color, Hint.CurrentState));
	}

	[Fact]
	public void IgnoresAClickWhileItMoves()
	{
		// Moving 15 units on x and running a frame makes that a moving frame, so the click is
		// dropped; one more still frame lets the next click through.
		Button.GetComponent<RectTransform>().anchoredPosition = new Vector2(15f, 30f);
		UnityHost.RunFrame(0.1f);
		Button.OnPointerClick(Pointer());
		Assert.Equal(0, Clicks);
		UnityHost.RunFrame(0.1f);
		Button.OnPointerClick(Pointer());
		Assert.Equal(1, Clicks);
	}

	[Fact]
	public void ScalesUpWhenSelectedAndBackWhenDeselected()
	{
		// Frames(0.2f) is two 0.1 s frames, enough to reach the full 1.2 scale and, after
		// deselecting, to return to 1.
		Button.Select();
		Frames(0.2f);
		Assert.Equal(Vector3.one * 1.2f, Button.transform.localScale);
		EventSystem.current.SetSelectedGameObject(null);
		Frames(0.2f);
		Assert.Equal(Vector3.one, Button.transform.localScale);
	}

	[Fact]
	public void FallsDownThenGetsUpToItsPlaceAndTakesClicksAgain()
	{
		RectTransform rect = Button.GetComponent<RectTransform>();
		// FallDown(0f) plus 0.5 s leaves the button at y = -200 with CanOnClick false.
		Button.FallDown(0f);
		Frames(0.5f);
		Assert.Equal((-200f, false), (rect.anchoredPosition.y, Button.CanOnClick));
		// After GetUp(0.2f) and 0.2 s of frames the button has not left -200 yet.
		Button.GetUp(0.2f);
		Frames(0.2f);
		Assert.Equal(-200f, rect.anchoredPosition.y);
		// Runs at most ten more 0.1 s frames and stops on the frame y reaches 30, so the check
		// sees that arrival frame.
		for (int i = 0; i < 10 && rect.anchoredPosition.y != 30f; i++) UnityHost.RunFrame(0.1f);
		// The frame it arrives in still counts as moved; OnGetUp lets clicks through at once.
		Assert.Equal((30f, true), (rect.anchoredPosition.y, Button.CanOnClick));
	}

	[Fact]
	public void SetInteractableDimsTheLabelAndDisablesTheHint()
	{
		// Disabling sets the label's alpha to 0.5 on the base colour and puts the hint in
		// Disabled; enabling restores full alpha.
		Button.SetInteractable(false);
		Assert.Equal((new Color(0.2f, 0.4f, 0.6f, 0.5f), OSGamePadUIObjectController.SelectionState.Disabled), (Label.color, Hint.CurrentState));
		Button.SetInteractable(true);
		Assert.Equal(new Color(0.2f, 0.4f, 0.6f), Label.color);
	}
}
