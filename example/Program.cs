// The start: plays Unity's part for one game scene (WestWorld). It builds the scene's GameObjects
// with the project's components and their inspector values, activates them, runs frames through
// the Unity stand-in and hands in what a player and the rest of the game would, printing what the
// project's code did. Run it from the repository root: Resources are read from Assets/Resources.
using System;
using System.Collections.Generic;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Only the scene root is made without a parent, and it starts inactive, so every component
	/// below it can be given its inspector values before the root is switched on.
	/// </summary>
	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent) go.transform.SetParent(parent); else go.SetActive(false);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	/// <summary>
	/// Each frame advances time by deltaTime, 0.1 s by default, so 30 frames make 3 s and 15 frames
	/// make 1.5 s.
	/// </summary>
	static void Frames(int count, float deltaTime = 0.1f)
	{
		for (int i = 0; i < count; i++) UnityHost.RunFrame(deltaTime);
	}

	/// <summary>
	/// Reads the clip before advancing, so the name is what plays right after a step. The 0.2 s
	/// frame then moves time on, and a clip no longer than the time passed by the next check no
	/// longer counts as playing.
	/// </summary>
	static string Sound()
	{
		AudioSource audio = SoundManager.Instance.GetComponent<AudioSource>();
		string sound = audio.isPlaying ? audio.clip.name : "none";
		Frames(1, 0.2f);
		return sound;
	}

	/// <summary>
	/// Unity's bool test is false for null and for destroyed objects, so both print "none".
	/// </summary>
	static string Name(UnityEngine.Object o) { return o ? o.name : "none"; }

	static void Main()
	{
		// The scene: settings, stage, event system, input and the gamepad hints' activator.
		GameObject scene = Make("WestWorld", null);
		var settings = Make("GameSettings", scene.transform, typeof(GameSettings)).GetComponent<GameSettings>();
		settings.FontColorNormal = new Color(1f, 1f, 1f);
		settings.FontColorHighlighted = new Color(1f, 1f, 0f);
		settings.FontColorPressed = new Color(1f, 0.5f, 0f);
		settings.FontColorDisabled = new Color(0.5f, 0.5f, 0.5f);
		// The two entries set the player count: Start sizes Points to 2, and NextTurn wraps modulo
		// 2.
		settings.GentelmenInGame = new List<string> { "Potter", "Wizard" };
		// GetIcon matches by sprite name, so "Star" is what MenuLayout.Setup asks for below.
		settings.Icons = new List<Sprite> { Sprite.Create("Star", 64, 64), Sprite.Create("Skull", 64, 64) };
		settings.ShowOtherLogs = true;
		// The SceneName must be a SceneList row id for IsSceneOwnerInGame to find a row.
		Make("SceneController", scene.transform, typeof(SceneController)).GetComponent<SceneController>().SceneName = "WestWorld";
		Make("EventSystem", scene.transform, typeof(EventSystem));
		var input = Make("Input", scene.transform, typeof(OSInputController)).GetComponent<OSInputController>();
		// The setups are added in Normal, Highlighted, Pressed, Disabled order, so index 0 is the
		// Normal pair used for the hint.
		foreach (string state in new[] { "Normal", "Highlighted", "Pressed", "Disabled" })
		{
			input.IconForPlatformSetups.Add(new OSInputController.IconForPlatformSetup { Default = Sprite.Create("BtnA_" + state, 48, 48), Android = Sprite.Create("BtnA_" + state + "_Android", 48, 48) });
		}
		Make("GamePadObjects", scene.transform, typeof(OSGamePadObjectsActivator));

		// The round's indicator and the game controller.
		var parrot = Make("DeadParrot", scene.transform, typeof(SpriteRenderer), typeof(DeadParrot)).GetComponent<DeadParrot>();
		parrot.PointingLeft = Sprite.Create("ParrotLeft", 32, 32);
		parrot.PointingRight = Sprite.Create("ParrotRight", 32, 32);
		parrot.Dead = Sprite.Create("ParrotDead", 32, 32);
		var game = Make("GameController", scene.transform, typeof(GameController)).GetComponent<GameController>();
		// BeginRound, NextTurn and EndRound call OnRoundBegin, Switch and Disable on this
		// indicator, so it must be set before any round starts.
		game.Indicator = parrot;

		// A menu button with a sprite set, and a simple button with a gamepad hint.
		GameObject menuObject = Make("MenuButton", scene.transform, typeof(Image), typeof(MenuButton));
		Make("Label", menuObject.transform, typeof(Text));
		var menuButton = menuObject.GetComponent<MenuButton>();
		menuButton.TargetImageSets.Add(new MenuButton.TargetImageSet { TargetImage = menuObject.GetComponent<Image>(), DefaultSprite = Sprite.Create("Menu_Default", 200, 50), HighlightedSprite = Sprite.Create("Menu_Highlighted", 200, 50), PressedSprite = Sprite.Create("Menu_Pressed", 200, 50), DisableSprite = Sprite.Create("Menu_Disabled", 200, 50) });
		menuButton.OnPointerClickAction = () => Console.WriteLine("  MenuButton's click action runs");
		GameObject simpleObject = Make("SimpleButton", scene.transform, typeof(Image), typeof(SimpleButton));
		Make("Label", simpleObject.transform, typeof(Text));
		GameObject hint = Make("Hint", simpleObject.transform, typeof(Image), typeof(OSGamePadUIObjectController));
		hint.GetComponent<Image>().sprite = input.IconForPlatformSetups[0].Default;
		simpleObject.GetComponent<Image>().sprite = Sprite.Create("Simple_Button", 200, 50);
		var simpleButton = simpleObject.GetComponent<SimpleButton>();
		// Button.OnPointerClick invokes onClick, so the click step below reaches
		// SimpleButton.OnClick only through this listener.
		simpleButton.onClick.AddListener(simpleButton.OnClick);

		// A menu entry, the side notifier with its pool and the pointing hand.
		GameObject layoutObject = Make("MenuLayout", scene.transform, typeof(MenuLayout));
		var layout = layoutObject.GetComponent<MenuLayout>();
		layout.LeftIconContainer = Make("LeftIcon", layoutObject.transform, typeof(Image));
		layout.LeftIcon = layout.LeftIconContainer.GetComponent<Image>();
		layout.RightIconContainer = Make("RightIcon", layoutObject.transform, typeof(Image));
		layout.RightIcon = layout.RightIconContainer.GetComponent<Image>();
		layout.MainLabelText = Make("MainLabel", layoutObject.transform, typeof(Text)).GetComponent<Text>();
		layout.SubLabelText = Make("SubLabel", layoutObject.transform, typeof(Text)).GetComponent<Text>();
		GameObject notifierObject = Make("SideNotifier", scene.transform, typeof(SideNotifierUIController));
		var notifier = notifierObject.GetComponent<SideNotifierUIController>();
		notifier.VulnerabilitiesNotifier = Make("Fist", notifierObject.transform, typeof(Image)).GetComponent<Image>();
		notifier.VulnerabilitiesNotifierText = Make("FistText", notifierObject.transform, typeof(Text)).GetComponent<Text>();
		notifier.VulnerabilityPoints = Make("Points", notifierObject.transform, typeof(Text)).GetComponent<Text>();
		notifier.WaitingNotifier = Make("Waiting", notifierObject.transform, typeof(Image)).GetComponent<Image>();
		notifier.WaitingNotifierText = Make("WaitingText", notifierObject.transform, typeof(Text)).GetComponent<Text>();
		// Keys at 0 and 1 with slope 1 at both ends give a straight line, so an input of 0.5 gives
		// 0.5.
		notifier.VulnerabilityCurve = new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f));
		notifier.VulnerabilityFist = Sprite.Create("Fist", 100, 100);
		notifier.VulnerabilityFingerDown = Sprite.Create("FingerDown", 100, 100);
		// Three inactive Texts form the pool. The list's Count is what the side-notifier steps
		// print as idle, so it drops when a notifier is taken and rises when one comes back.
		for (int i = 0; i < 3; i++)
		{
			GameObject text = Make("Notifier" + i, notifierObject.transform, typeof(Text), typeof(SideNotifierUI));
			text.SetActive(false);
			notifier.Notifiers.Add(text.GetComponent<SideNotifierUI>());
		}
		GameObject handObject = Make("PointingHand", scene.transform, typeof(RectTransform), typeof(ShortPointingHand));
		((RectTransform)handObject.transform).sizeDelta = new Vector2(100f, 100f);
		var hand = handObject.GetComponent<ShortPointingHand>();
		hand.MyHandImage = Make("Hand", handObject.transform, typeof(Image)).GetComponent<Image>();

		// Activation wakes the whole hierarchy at once: the singletons' Awake set their Instance
		// fields.
		scene.SetActive(true);
		// GameBaseController allocates Points in Start, not Awake, so this frame must run before
		// any score is read or changed.
		Frames(1);
		Console.WriteLine("Scene WestWorld is up: " + string.Join(" and ", settings.GentelmenInGame) + " in the match");

		Console.WriteLine("Round with the DeadParrot indicator:");
		// The turn moves from player 0 to (0 + 1) % 2 = 1, and EndRound then sets DuringGame to
		// false, which is the printed "during game".
		game.BeginRound(0);
		Console.WriteLine("  begin, player 0: sprite " + Name(parrot.GetComponent<SpriteRenderer>().sprite) + ", sound " + Sound());
		game.NextTurn();
		Console.WriteLine("  turn to player " + game.GetCurrentPlayerIndex() + ": sprite " + Name(parrot.GetComponent<SpriteRenderer>().sprite) + ", sound " + Sound());
		game.EndRound();
		Console.WriteLine("  end: sprite " + Name(parrot.GetComponent<SpriteRenderer>().sprite) + ", sound " + Sound() + ", during game " + game.IsDuringGame());

		// One event is shared by both buttons. The down step sets pointerPress and
		// eligibleForClick, and the click step clears them, so the next button starts from a clean
		// press.
		var pointer = new PointerEventData(EventSystem.current);
		foreach (Button button in new Button[] { menuButton, simpleButton })
		{
			Text label = button.GetComponentInChildren<Text>();
			Console.WriteLine(button.name + ":");
			// Each step hands in its input first and then prints. Sound() adds a 0.2 s frame per
			// step, so four steps move time on by 0.8 s per button.
			Action<string, Action> step = (what, handIn) =>
			{
				handIn();
				Console.WriteLine("  " + what + ": label " + label.color + ", sprite " + Name(button.GetComponent<Image>().sprite) + ", scale " + button.transform.localScale + ", sound " + Sound() + ", hint " + (hint.activeSelf ? "shown" : "hidden"));
			};
			step("pointer enter", () => button.OnPointerEnter(pointer));
			step("pointer down", () => { pointer.pointerPress = button.gameObject; pointer.eligibleForClick = true; button.OnPointerDown(pointer); });
			step("click", () => { button.OnPointerUp(pointer); button.OnPointerClick(pointer); pointer.pointerPress = null; pointer.eligibleForClick = false; });
			step("pointer exit", () => button.OnPointerExit(pointer));
		}
		// Clearing the selection first makes the Select call below a real selection change. The
		// frames between them let Update run in both states.
		EventSystem.current.SetSelectedGameObject(null);
		Frames(2);
		simpleButton.Select();
		Frames(2);
		Console.WriteLine("SimpleButton selected: scale " + simpleButton.transform.localScale + ", label " + simpleButton.GetComponentInChildren<Text>().color + ", hint state " + hint.GetComponent<OSGamePadUIObjectController>().CurrentState + ", sprite " + Name(hint.GetComponent<Image>().sprite));
		// Both calls are needed. IsAnyGamepadController counts connected joysticks, while
		// LastInputType comes from the last used controller. OSInputController.Update maps
		// Joystick to Gamepad only in the following frames.
		ReInput.controllers.ConnectJoystick();
		ReInput.controllers.UseController(ControllerType.Joystick);
		Frames(2);
		Console.WriteLine("Joystick used: last input " + input.LastInputType + ", hint " + (hint.activeSelf ? "shown" : "hidden") + " with sprite " + Name(hint.GetComponent<Image>().sprite));

		// ScriptLocalization.Get returns an empty string for an unknown term, and SetTerm then
		// leaves the text unchanged, so the term is filled before Setup.
		I2.Loc.ScriptLocalization.Translations["MENU_PLAY"] = "Play";
		layout.Setup("MENU_PLAY", "Star", "Best of three");
		Console.WriteLine("MenuLayout: label '" + layout.MainLabelText.text + "', icons " + Name(layout.LeftIcon.sprite) + "/" + Name(layout.RightIcon.sprite) + " shown " + layout.LeftIconContainer.activeSelf + ", sub label '" + layout.SubLabelText.text + "' shown " + layout.SubLabelText.gameObject.activeSelf);
		GameObject ghost = MenuLayout.SpawnGhostSplash(layout.LeftIconContainer, layoutObject.transform);
		// The loop runs one frame at a time until the ghost is destroyed. The print inside still
		// checks the object, so the last line reads "gone".
		for (int frame = 1; ghost; frame++)
		{
			Frames(1);
			Console.WriteLine("  ghost splash frame " + frame + ": " + (ghost ? "scale " + ghost.transform.localScale + ", alpha " + ghost.GetComponent<CanvasGroup>().alpha.ToString("F2") : "gone"));
		}

		Console.WriteLine("Side notifier, " + notifier.Notifiers.Count + " idle:");
		// A notification takes one Text from the pool; the 30 frames after it cover 3 s.
		notifier.Notify("Round 1");
		Console.WriteLine("  notification '" + notifierObject.transform.GetComponentInChildren<SideNotifierUI>().GetComponent<Text>().text + "', " + notifier.Notifiers.Count + " idle");
		Frames(30);
		Console.WriteLine("  after 3 s: " + notifier.Notifiers.Count + " idle");
		// Atom keeps the row and reads only its _ComboDesc through ComboDesc, which NotifyCombo
		// can show.
		var atom = new Atom(new Google2u.AtomsListRow("Horse", "", "a horse", "horses", "Object", "TRUE", "Animals", "Western", "Horse Power", "animal|west", "0", "", "", "", "1", "1"));
		SideNotifierUI combo = notifier.NotifyCombo(atom, 3);
		Console.WriteLine("  combo '" + combo.GetComponent<Text>().text + "', " + notifier.Notifiers.Count + " idle");
		// FadeOut is followed by six frames, 0.6 s, before the pool is counted again.
		combo.FadeOut();
		Frames(6);
		Console.WriteLine("  combo faded out: " + notifier.Notifiers.Count + " idle");
		Console.WriteLine("  player 1 has " + game.Points[1] + " points");
		// Fail.OnInflicting subtracts the penalty from Points[1] through
		// GameBaseController.Instance, so player 1's points are printed before and after.
		notifier.NotifyFail("Wrong!", new Fail(1));
		Console.WriteLine("  fail: '" + notifier.VulnerabilitiesNotifierText.text + "', penalty " + notifier.VulnerabilityPoints.text);
		Frames(15);
		Console.WriteLine("  after 1.5 s: player 1 has " + game.Points[1] + " points, " + notifier.Notifiers.Count + " idle");

		// The parent's name printed after the frames shows where ShowHand placed the hand object.
		// The hand image's x shows the tween's end point.
		hand.ShowHand(simpleButton.transform as RectTransform, false);
		Frames(15);
		Console.WriteLine("PointingHand shown at " + handObject.transform.parent.name + ": hand image active " + hand.MyHandImage.gameObject.activeSelf + ", at x " + hand.MyHandImage.rectTransform.anchoredPosition.x);
		hand.HideHand();
		Frames(15);
		Console.WriteLine("PointingHand hidden: hand image active " + hand.MyHandImage.gameObject.activeSelf + ", at x " + hand.MyHandImage.rectTransform.anchoredPosition.x);

		VOManager vo = VOManager.Instance;
		Console.WriteLine("VOManager: voices of " + string.Join(", ", vo.VO4Gentelmen.Keys));
		vo.Load("Potter");
		// Load comes before LoadScene for the same character. The intro clip is read straight from
		// the dictionary by scene name plus "_Intro", after both loads.
		vo.LoadScene("Potter", "WestWorld");
		AudioClip special = vo.GetSpecialClip("Potter", "Name");
		AudioClip horse = vo.GetObjectClip("Potter", "Horse", false);
		AudioClip intro = vo.VO4Gentelmen["Potter"].IntrosOutros["WestWorld_Intro"];
		Console.WriteLine("  special NAME: " + special.name + " " + special.length + " s");
		Console.WriteLine("  object Horse: " + horse.name + " " + horse.length + " s");
		Console.WriteLine("  WestWorld intro: " + intro.name + " " + intro.length + " s");
		// The activator's static CanFindInstance is read only after Quit, to show its state once
		// the game has closed.
		UnityHost.Quit();
		Console.WriteLine("Game closed: gamepad objects activator can be found again " + OSGamePadObjectsActivator.CanFindInstance);
	}
}
