/*
 * Tests the side notifier: a pool of labels handed out by Notify and NotifyCombo and returned
 * after fading, a fail notice whose penalty is taken from a player's points when its animation
 * ends, a vulnerability fist and a waiting sign. The constructor adds two inactive pooled labels
 * and the fist and waiting widgets, then calls Begin, so every test starts with a pool of two.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SideNotifierTests : SceneTest
{
	private readonly SideNotifierUIController Notifier;
	private readonly GameController Game;

	public SideNotifierTests()
	{
		Game = Add<GameController>("Game");
		Notifier = Add<SideNotifierUIController>("SideNotifier");
		Notifier.VulnerabilitiesNotifier = Add<Image>("Fist", Notifier.transform);
		Notifier.VulnerabilitiesNotifierText = Add<Text>("FistText", Notifier.transform);
		Notifier.VulnerabilityPoints = Add<Text>("Points", Notifier.transform);
		Notifier.WaitingNotifier = Add<Image>("Waiting", Notifier.transform);
		Notifier.WaitingNotifierText = Add<Text>("WaitingText", Notifier.transform);
		// A straight line from (0,0) to (1,1) with unit tangents.
		Notifier.VulnerabilityCurve = new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f));
		Notifier.VulnerabilityFist = Sprite.Create("Fist", 9, 9);
		Notifier.VulnerabilityFingerDown = Sprite.Create("FingerDown", 9, 9);
		for (int i = 0; i < 2; i++)
		{
			SideNotifierUI ui = Add<SideNotifierUI>("Notifier" + i, Notifier.transform, typeof(Text));
			// Pooled labels start inactive; Notifiers.Count drops while one is out and comes back
			// when it returns.
			ui.gameObject.SetActive(false);
			Notifier.Notifiers.Add(ui);
		}
		Begin();
	}

	[Fact]
	public void ANotificationFadesInAndReturnsToThePool()
	{
		SideNotifierUI ui = Notifier.Notifiers[0];
		Notifier.Notify("Round 1");
		// At 0.3 s the text is opaque and one label is out; by 2.6 s it is back in the pool,
		// inactive and transparent.
		Frames(0.3f);
		Assert.Equal(("Round 1", 1f, true, 1), (ui.GetComponent<Text>().text, ui.GetComponent<Text>().color.a, ui.gameObject.activeSelf, Notifier.Notifiers.Count));
		Frames(2.3f);
		Assert.Equal((false, 2, 0f), (ui.gameObject.activeSelf, Notifier.Notifiers.Count, ui.GetComponent<Text>().color.a));
	}

	[Fact]
	public void AComboStaysUntilItIsFadedOut()
	{
		// The atom's ComboDesc, Horse Power, shows upper-cased with the multiplier in the combo
		// text.
		var atom = new Atom(new Google2u.AtomsListRow("Horse", "", "a horse", "horses", "Object", "TRUE", "Animals", "Western", "Horse Power", "", "0", "", "", "", "1", "1"));
		SideNotifierUI combo = Notifier.NotifyCombo(atom, 3);
		// A combo is still out after 5 s and only returns after FadeOut and 0.6 s.
		Frames(5f);
		Assert.Equal(("HORSE POWER X 3", 1), (combo.GetComponent<Text>().text, Notifier.Notifiers.Count));
		combo.FadeOut();
		Frames(0.6f);
		Assert.Equal(2, Notifier.Notifiers.Count);
	}

	[Fact]
	public void AFailTakesItsPenaltyFromThePlayersPointsWhenThePointsFlyOff()
	{
		// The 100 penalty is shown at once but deducted only between 0.5 and 1.1 s; player 0's
		// points stay 0 and the points sound plays.
		Game.Points[1] = 500;
		Notifier.NotifyFail("Wrong!", new Fail(1));
		Assert.Equal(("Wrong!", "100", true), (Notifier.VulnerabilitiesNotifierText.text, Notifier.VulnerabilityPoints.text, Notifier.WasSomeFail));
		Frames(0.5f);
		Assert.Equal(500, Game.Points[1]);
		Frames(0.6f);
		Assert.Equal((400, 0, false, "Points"), (Game.Points[1], Game.Points[0], Notifier.WasSomeFail, Played()));
	}

	[Fact]
	public void ThePenaltyGrowsByTheMultiplierFromTheThirdFailOn()
	{
		// CurrentFailsCount is set directly: at 1 the penalty reads 100, at 2 it reads 225.
		Notifier.CurrentFailsCount = 1;
		Notifier.NotifyFail("Wrong!", new Fail(0));
		Assert.Equal("100", Notifier.VulnerabilityPoints.text);
		Notifier.CurrentFailsCount = 2;
		Notifier.NotifyFail("Wrong!", new Fail(0));
		Assert.Equal("225", Notifier.VulnerabilityPoints.text);
	}

	[Fact]
	public void TheVulnerabilityFistGrowsThenShrinksAndTheWaitingSignSlidesInAndOut()
	{
		RectTransform fist = Notifier.VulnerabilitiesNotifier.rectTransform;
		// At 0.5 s the fist is 300 wide with the finger-down sprite, and a second call while it
		// shows changes nothing.
		Notifier.NotifyVulnerability("Weak spot");
		Assert.Equal("Vulnerability", Played());
		Frames(0.5f);
		Notifier.NotifyVulnerability("Ignored while showing");
		Assert.Equal((300f, "Weak spot", "FingerDown"), (fist.sizeDelta.x, Notifier.VulnerabilitiesNotifierText.text, Notifier.VulnerabilitiesNotifier.sprite.name));
		// By 3.1 s it is back to 100 wide with the fist sprite and takes new text.
		Frames(2.6f);
		Assert.Equal((100f, "Fist"), (fist.sizeDelta.x, Notifier.VulnerabilitiesNotifier.sprite.name));
		Notifier.NotifyVulnerability("Again");
		Assert.Equal("Again", Notifier.VulnerabilitiesNotifierText.text);

		// The waiting sign slides to x = -30 within 0.5 s and back to -155 after HideWaiting.
		Notifier.NotifyWaiting("Waiting for Wizard");
		Frames(0.5f);
		Assert.Equal((-30f, "Waiting for Wizard"), (Notifier.WaitingNotifier.rectTransform.anchoredPosition.x, Notifier.WaitingNotifierText.text));
		Notifier.HideWaiting();
		Frames(0.5f);
		Assert.Equal(-155f, Notifier.WaitingNotifier.rectTransform.anchoredPosition.x);
	}

	[Fact]
	public void AnEmptyPoolDropsTheMessageWithAnError()
	{
		// With the pool empty both calls log the same error and NotifyCombo returns null.
		Notifier.Notifiers.Clear();
		Notifier.Notify("Lost");
		Assert.Null(Notifier.NotifyCombo(new Atom(null), 1));
		Assert.Equal(new[] { "Not enough notifiers...", "Not enough notifiers..." }, Errors);
	}
}
