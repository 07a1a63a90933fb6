/*
 * Tests the gamepad hint: it is shown only while a joystick is the controller in use, hides its
 * paired keyboard object in turn, swaps its sprite per selection state and platform, and is
 * dropped from the activator's list once destroyed. The constructor builds the icons, the
 * activator and a hint under a plain button but leaves Begin to each test, so one test can start
 * with the activator inactive. A third test checks the per-player and platform filters against
 * game, scene and settings state.
 */
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePadHintTests : SceneTest
{
	private readonly OSGamePadObjectsActivator Activator;
	private readonly OSGamePadUIObjectController Hint;

	public GamePadHintTests()
	{
		AddIcons(Add<OSInputController>("Input"));
		Activator = Add<OSGamePadObjectsActivator>("GamePadObjects");
		var button = Add<Button>("Button", null, typeof(Image));
		Hint = Add<OSGamePadUIObjectController>("Hint", button.transform, typeof(Image));
		Hint.GetComponent<Image>().sprite = Sprite.Create("BtnA_Normal", 48, 48);
		// ObjectToDeactivate sits on the root, not under the hint, so its active flag stays
		// readable while the hint is hidden.
		Hint.ObjectToDeactivate = Make("KeyboardHint", Root.transform);
	}

	[Fact]
	public void ShowsOnlyWhileAGamepadIsInUseSwapsItsStateSpriteAndIsPrunedOnceDestroyed()
	{
		Begin();
		Image image = Hint.GetComponent<Image>();
		Assert.Equal((false, true), (Hint.gameObject.activeSelf, Hint.ObjectToDeactivate.activeSelf));
		// UseController connects a joystick first; two 0.1 s frames pass before visibility is
		// read.
		UseController(ControllerType.Joystick);
		Frames(0.2f);
		Assert.Equal((true, false), (Hint.gameObject.activeSelf, Hint.ObjectToDeactivate.activeSelf));
		Hint.UpdateState(OSGamePadUIObjectController.SelectionState.Pressed);
		Assert.Equal("BtnA_Pressed", image.sprite.name);
		// With the state still Pressed, switching the platform to Android and running a frame
		// picks the Android sprite.
		Application.platform = RuntimePlatform.Android;
		Frames(0.1f);
		Assert.Equal("BtnA_Pressed_Android", image.sprite.name);
		UseController(ControllerType.Mouse);
		Frames(0.2f);
		Assert.Equal((false, true), (Hint.gameObject.activeSelf, Hint.ObjectToDeactivate.activeSelf));
		// Destroy is deferred to the end of a frame, so frames run before the list is checked.
		Object.Destroy(Hint.gameObject);
		Frames(0.2f);
		Assert.Empty(Activator.GamePadUIObjectControllerList);
	}

	[Fact]
	public void AHintThatAwakesBeforeTheActivatorRegistersOnItsNextStateChange()
	{
		// With the activator inactive at Begin, the hint awakes without it; the UpdateState after
		// reactivation is the call the assertion depends on.
		Activator.gameObject.SetActive(false);
		Begin();
		Activator.gameObject.SetActive(true);
		Hint.UpdateState(OSGamePadUIObjectController.SelectionState.Highlighted);
		UseController(ControllerType.Joystick);
		Frames(0.2f);
		Assert.Equal((true, "BtnA_Highlighted"), (Hint.gameObject.activeSelf, Hint.GetComponent<Image>().sprite.name));
	}

	[Fact]
	public void ShowsAPlayersHintOnlyToThatPlayer()
	{
		Hint.OnlyForPlayerIndex = 1;
		var scene = Add<SceneController>("SceneController");
		scene.SceneName = "WestWorld";
		scene.Intro = Make("Intro", Root.transform);
		scene.Intro.SetActive(false);
		var game = Add<GameController>("Game");
		game.Indicator = Add<DeadParrot>("Parrot", null, typeof(SpriteRenderer));
		Begin();
		UseController(ControllerType.Joystick);
		// shown runs two frames before reading the hint's active flag, so each check sees the
		// latest state.
		System.Func<bool> shown = () => { Frames(0.2f); return Hint.gameObject.activeSelf; };

		// Hidden before the round and on player 0's turn; NextTurn makes it player 1's turn and
		// the hint shows.
		Assert.False(shown());
		game.BeginRound(0);
		Assert.False(shown());
		game.NextTurn();
		Assert.True(shown());
		// An active intro hides it even on player 1's turn in single player.
		scene.Intro.SetActive(true);
		Assert.False(shown());
		// In multiplayer, with the intro still active, visibility follows NetGentelmanIndex: shown
		// for 1, hidden for 0.
		Settings.GameType = GameSettings.EGameType.MULTIPLAYER;
		Settings.NetGentelmanIndex = 1;
		Assert.True(shown());
		Settings.NetGentelmanIndex = 0;
		Assert.False(shown());
		// Back in single player with the intro active, index 1 stays hidden while index 0 is
		// shown.
		Settings.GameType = GameSettings.EGameType.SINGLE_PLAYER;
		Assert.False(shown());
		Hint.OnlyForPlayerIndex = 0;
		Assert.True(shown());
		// OnlyForAndroidTV shows the hint only on Android without touch support.
		Hint.OnlyForAndroidTV = true;
		Assert.False(shown());
		Application.platform = RuntimePlatform.Android;
		Assert.True(shown());
		Input.touchSupported = true;
		Assert.False(shown());
	}
}
