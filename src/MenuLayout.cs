/*
 * Fills a menu entry with a localized main label, an optional sub label and one icon shown on both
 * sides, with Setup applying all three. A static helper spawns a short-lived copy of a UI object
 * that grows and fades above other UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuLayout : MonoBehaviour
{
	public GameObject LeftIconContainer;
	public Image LeftIcon;
	public GameObject RightIconContainer;
	public Image RightIcon;

    public RectTransform LabelContainerRectTransform;
	[HideInInspector]
    public Vector2 DefaultLabelContainerAnchoredPosition;

    public Text MainLabelText;
	public Text SubLabelText;

    public void SetMainLabel(string newLabelString)
    {
        var loc = I2.Loc.ScriptLocalization.Get(newLabelString);
        // An empty localization result falls back to the given string.
        MainLabelText.text = (loc.Length > 0) ? loc : newLabelString;
    }

	public void SetSubLabel(string newSubLabelString)
    {
        var loc = I2.Loc.ScriptLocalization.Get(newSubLabelString);
        if (loc.Length <= 0) loc = newSubLabelString;
        // When both are empty the sub label is hidden rather than left blank.
        if (loc.Length > 0)
        {
            SubLabelText.text = loc;
            // A sub label hidden by an earlier empty call is shown again.
            SubLabelText.gameObject.SetActive(true);
        }
        else
        {
            SubLabelText.gameObject.SetActive(false);
        }
    }

	public void SetIcon(string iconName)
    {
		Sprite iconSprite = null;
		// An empty name passes null, which hides both icon containers.
		if(iconName.Length > 0)
		{
	        iconSprite = GameSettings.Instance.GetIcon(iconName);
		}
		SetIcon(iconSprite);
    }

	public void SetIcon(Sprite iconSprite)
	{
		if (iconSprite)
		{
			if(!LeftIconContainer.GetActive())
			{
				LeftIconContainer.SetActive(true);
			}
			if(!RightIconContainer.GetActive())
			{
				RightIconContainer.SetActive(true);
			}
			if (LeftIcon.sprite != iconSprite) LeftIcon.sprite = iconSprite;
			if (RightIcon.sprite != iconSprite) RightIcon.sprite = iconSprite;
		}
		else
		{
			if(LeftIconContainer.GetActive())
			{
				LeftIconContainer.SetActive(false);
			}
			if (RightIconContainer.GetActive())
			{
				RightIconContainer.SetActive(false);
			}
		}
	}

	/// <summary>
	/// With the defaults, a call with only a label hides the icons and the sub label.
	/// </summary>
	public void Setup(string newLabelString, string iconName = "", string newSubLabelString = "")
	{
		SetMainLabel(newLabelString);
		SetIcon(iconName);
		SetSubLabel(newSubLabelString);
	}

	public static GameObject SpawnGhostSplash(GameObject object2spawn, Transform parentTransform)
	{
		if(!object2spawn)
		{
			return null;
		}
		var ghostObject = GameObject.Instantiate(object2spawn, parentTransform);
		ghostObject.transform.localScale = object2spawn.transform.localScale;

		var ghostImage = ghostObject.GetComponent<Image>();
		if (ghostImage)
		{
			ghostImage.SetNativeSize();
			// The copy ignores raycasts so it does not block clicks on the UI beneath.
			ghostImage.raycastTarget = false;
		}

		var ghostRectTransform = ghostObject.GetComponent<RectTransform>();
		if(ghostRectTransform)
		{
			ghostRectTransform.anchorMin = new Vector2(0.5f, 0.5f);
			ghostRectTransform.anchorMax = new Vector2(0.5f, 0.5f);
			ghostRectTransform.pivot = new Vector2(0.5f, 0.5f);
			ghostRectTransform.sizeDelta = (object2spawn.transform as RectTransform).rect.size;
		}

		CanvasGroup ghostCanvasGroup = null;
		// Override sorting on the Above layer at order 999 draws the copy over other UI; the
		// CanvasGroup fades it as a whole.
		var ghostCanvas = ghostObject.AddComponent<Canvas>();
		if(ghostCanvas)
		{
			ghostCanvas.overrideSorting = true;
			ghostCanvas.sortingLayerName = "Above";
			ghostCanvas.sortingOrder = 999;
			ghostCanvasGroup = ghostObject.AddComponent<CanvasGroup>();
		}

		// The factor runs from 0 to 1 over 0.5 seconds: at 0.5, alpha is 0.5 and scale 1.5. It
		// ends transparent at double size, then the copy is destroyed.
		LeanTween.value(ghostObject, delegate (float factor)
		{
			if(ghostCanvasGroup)
			{
				ghostCanvasGroup.alpha = 1f - factor;
			}
			ghostObject.transform.localScale = Vector3.one + (Vector3.one * factor);
		}, 0f, 1f, 0.5f).setOnComplete(delegate ()
		{
			DestroyImmediate(ghostObject);
		});

		return ghostObject;
	}
}
