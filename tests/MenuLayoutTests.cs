/*
 * Tests MenuLayout.Setup, which fills the main label, an optional icon pair and an optional
 * sub-label, and the static SpawnGhostSplash, which copies an icon container and animates the copy
 * away. The icon is found by sprite name in Settings.Icons and the main label through the
 * translation table.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuLayoutTests : SceneTest
{
	[Fact]
	public void ShowsLabelsAndIconsAndSplashesAGhostThatFadesAway()
	{
		Settings.Icons = new List<Sprite> { Sprite.Create("Star", 64, 32) };
		var layout = Add<MenuLayout>("Layout");
		layout.LeftIcon = Add<Image>("Left", layout.transform);
		layout.LeftIconContainer = layout.LeftIcon.gameObject;
		layout.RightIcon = Add<Image>("Right", layout.transform);
		layout.RightIconContainer = layout.RightIcon.gameObject;
		layout.MainLabelText = Add<Text>("Main", layout.transform);
		layout.SubLabelText = Add<Text>("Sub", layout.transform);
		// Only MENU_PLAY has a translation; MENU_QUIT later shows its key unchanged.
		I2.Loc.ScriptLocalization.Translations["MENU_PLAY"] = "Play";
		Begin();

		layout.Setup("MENU_PLAY", "Star", "Best of three");
		Assert.Equal(("Play", "Star", true, true, "Best of three", true), (layout.MainLabelText.text, layout.LeftIcon.sprite.name, layout.LeftIconContainer.activeSelf, layout.RightIconContainer.activeSelf, layout.SubLabelText.text, layout.SubLabelText.gameObject.activeSelf));
		// Setup with only a key hides both icon containers and the sub-label.
		layout.Setup("MENU_QUIT");
		Assert.Equal(("MENU_QUIT", false, false, false), (layout.MainLabelText.text, layout.LeftIconContainer.activeSelf, layout.RightIconContainer.activeSelf, layout.SubLabelText.gameObject.activeSelf));
		layout.Setup("MENU_PLAY", "Star", "Again");
		Assert.Equal(("Again", true, true), (layout.SubLabelText.text, layout.SubLabelText.gameObject.activeSelf, layout.LeftIconContainer.activeSelf));

		layout.LeftIcon.rectTransform.sizeDelta = new Vector2(80f, 40f);
		// The ghost copies the icon's size and takes no raycasts.
		GameObject ghost = MenuLayout.SpawnGhostSplash(layout.LeftIconContainer, layout.transform);
		Assert.Equal((new Vector2(80f, 40f), false), (ghost.GetComponent<RectTransform>().sizeDelta, ghost.GetComponent<Image>().raycastTarget));
		// After 0.3 s the ghost is at scale 1.6 and alpha 0.4, compared to three decimals.
		Frames(0.3f);
		Assert.Equal(1.6f, ghost.transform.localScale.x, 3);
		Assert.Equal(0.4f, ghost.GetComponent<CanvasGroup>().alpha, 3);
		// By 0.6 s the ghost is destroyed; a null container yields no ghost.
		Frames(0.3f);
		Assert.True(ghost == null);
		Assert.Null(MenuLayout.SpawnGhostSplash(null, layout.transform));
	}
}
