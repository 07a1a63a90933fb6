/*
 * Tests ShortPointingHand, which reparents itself to a target, slides its hand image in from x =
 * 1920 to 0, moves it on from there, and slides it back out and hides it on HideHand. The first
 * test also covers selecting the target under keyboard input and destroying the hand; the second
 * interleaves show and hide calls mid-slide and checks where the hand ends up.
 */
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PointingHandTests : SceneTest
{
	[Fact]
	public void ShowsAtATargetSelectingItUnderDigitalNavigationThenHidesAndIsDestroyed()
	{
		Add<EventSystem>("EventSystem");
		Add<OSInputController>("Input");
		Add<SceneController>("SceneController").SceneName = "WestWorld";
		var cloud = Add<CloudButton>("Cloud", null, typeof(Image));
		var hand = Add<ShortPointingHand>("Hand", null, typeof(RectTransform));
		// Width 100; the later check expects the image at x = 50 half a second after it arrives.
		hand.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 0f);
		hand.MyHandImage = Add<Image>("HandImage", hand.transform);
		Begin();
		Assert.False(hand.MyHandImage.gameObject.activeSelf);
		// With the keyboard in use, ShowHand with true is expected to select the cloud button.
		UseController(ControllerType.Keyboard);
		UnityHost.RunFrame(0.1f);

		hand.ShowHand(cloud.GetComponent<RectTransform>(), true);
		RectTransform rect = hand.GetComponent<RectTransform>();
		// The hand is flipped with x scale -1 and anchored at the target's left middle.
		Assert.Equal((cloud.transform, true, -1f, new Vector2(0f, 0.5f)), (hand.transform.parent, hand.MyHandImage.gameObject.activeSelf, rect.localScale.x, rect.anchorMin));
		Assert.Equal(cloud.gameObject, EventSystem.current.currentSelectedGameObject);
		// The image starts at 1920, is at 0 after 1 s and at 50 by 0.5 s later.
		Assert.Equal(1920f, hand.MyHandImage.rectTransform.anchoredPosition.x);
		Frames(1f);
		Assert.Equal(0f, hand.MyHandImage.rectTransform.anchoredPosition.x);
		Frames(0.5f);
		Assert.Equal(50f, hand.MyHandImage.rectTransform.anchoredPosition.x, 3);

		// After HideHand and 1 s the image is back at 1920 and inactive.
		hand.HideHand();
		Frames(1f);
		Assert.Equal((false, 1920f), (hand.MyHandImage.gameObject.activeSelf, hand.MyHandImage.rectTransform.anchoredPosition.x));
		// One frame after DestroyHand the hand compares equal to null.
		hand.DestroyHand();
		UnityHost.RunFrame(0.1f);
		Assert.True(hand == null);
	}

	[Fact]
	public void AHideDuringTheSlideInOrAShowDuringTheSlideOutLeavesOneTweenDrivingTheHand()
	{
		Add<OSInputController>("Input");
		var first = Add<Button>("First", null, typeof(Image));
		var second = Add<Button>("Second", null, typeof(Image));
		var hand = Add<ShortPointingHand>("Hand", null, typeof(RectTransform));
		hand.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 0f);
		hand.MyHandImage = Add<Image>("HandImage", hand.transform);
		Begin();
		RectTransform image = hand.MyHandImage.rectTransform;

		// Hide mid-slide, show again, then hide: after 2 s the hand is hidden at 1920, matching
		// the last call.
		hand.ShowHand(first.GetComponent<RectTransform>(), false);
		Frames(0.5f);
		hand.HideHand();
		hand.ShowHand(first.GetComponent<RectTransform>(), false);
		Frames(1.5f);
		hand.HideHand();
		Frames(2f);
		Assert.Equal((false, 1920f), (hand.MyHandImage.gameObject.activeSelf, image.anchoredPosition.x));

		// Showing on another target during the slide-out moves the hand to first and leaves the
		// image at x = 0 after 1 s.
		hand.ShowHand(second.GetComponent<RectTransform>(), false);
		Frames(1.5f);
		hand.HideHand();
		Frames(0.5f);
		hand.ShowHand(first.GetComponent<RectTransform>(), false);
		Frames(1f);
		Assert.Equal((true, first.transform, 0f), (hand.MyHandImage.gameObject.activeSelf, hand.transform.parent, image.anchoredPosition.x));
	}
}
