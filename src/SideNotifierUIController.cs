/*
 * Keeps a pool of side notifier lines and two animated panels. Notify and NotifyCombo take the
 * first free line from Notifiers, and each line puts itself back through NotifierReady when it
 * fades out. The vulnerability panel widens and narrows by tweening a factor into
 * OnVulnerabilityUpdate, which blends between CurrentWidth and DesiredWidth, so each new show or
 * hide starts from the current width. NotifyFail also shows a points text, and HidePoints passes
 * those points to the stored Fail while the panel closes. The waiting panel only slides between
 * two X offsets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Takes care of showing permanent and temporary texts on side. Temporary disappear in few seconds. Multiple SideNotifierUis can be shown together.
/// Also notifies of vulenerabilities of players, or fails, sometimes.
/// </summary>
public class SideNotifierUIController : MonoBehaviour
{
    /// <summary>
    /// Fist and FingerDown hand images
    /// </summary>
    public Image VulnerabilitiesNotifier;

    public AnimationCurve VulnerabilityCurve;

    public Sprite VulnerabilityFingerDown;
    public Sprite VulnerabilityFist;

    public Text VulnerabilityPoints;
    public Text WaitingNotifierText;
    private Fail Fail;

    public Text VulnerabilitiesNotifierText;

    public List<SideNotifierUI> Notifiers = new List<SideNotifierUI>();

    // vulnerabilities linear width rate, how fist width is animate on show/hide
    private float VulnerabilityMaxWidth = 300.0f;
    private float VulnerabilityMinWidth = 100.0f;
    private float CurrentWidth = 0.0f;
    private float DesiredWidth = 0.0f;

    // waiting signs
    public Image WaitingNotifier;
    private float WaitingMaxWidth = 250.0f;
    private float WaitingMinWidth = 100.0f;
    private float WaitingCurrentWidth = 0.0f;
    private float WaitingDesiredWidth = 0.0f;
    
    private float WaitingShownOffset = -30.0f;
    private float WaitingHiddenOffset = -155.0f;

    private bool ShowingVulnerability = false;

    public int CurrentFailsCount = 0;

    private int CurrentFailPoints = 0;

    private Vector2 VulnerabilityPointsPosition;

    private Color VulnerabilityPointsColor;
    public bool WasSomeFail;

    // Use this for initialization
    void Start()
    {
        // The minimum is never below the panel's width at start, so a hide never narrows it past
        // its layout size.
        VulnerabilityMinWidth = Mathf.Max(VulnerabilityMinWidth, VulnerabilitiesNotifier.rectTransform.sizeDelta.x);
        WaitingMinWidth = Mathf.Max(WaitingMinWidth, WaitingNotifier.rectTransform.sizeDelta.x);

        // Each line learns its pool index so it can be reinserted near its old place.
        for (int i = 0; i < Notifiers.Count; i++)
        {
            Notifiers[i].Setup(this, i);
        }

        // The start position is saved for OnVulnerabilityHidden to restore, and the points text
        // starts fully transparent.
        VulnerabilityPointsPosition = VulnerabilityPoints.rectTransform.anchoredPosition;
        VulnerabilityPointsColor = VulnerabilityPoints.color;
        VulnerabilityPointsColor.a = 0;
        VulnerabilityPoints.color = VulnerabilityPointsColor;
    }

    void Update()
    {
    }

    public void Notify(string text)
    {
        // Lines leave the pool from the front. With no free line, the message is dropped and an
        // error is logged.
        if (Notifiers.Count > 0)
        {
            SideNotifierUI notifier = Notifiers[0];
            Notifiers.RemoveAt(0);
            notifier.Notify(text);
        }
        else
        {
            Debug.LogError("Not enough notifiers...");
        }
    }

    public SideNotifierUI NotifyCombo(Atom atom, int value)
    {
        return NotifyPermanent(atom, value);
    }

    /// <summary>
    /// Returns null when the pool is empty, so callers must check the result before using the line.
    /// </summary>
    private SideNotifierUI NotifyPermanent(Atom atom, int value)
    {
        if (Notifiers.Count > 0)
        {
            SideNotifierUI notifier = Notifiers[0];
            Notifiers.RemoveAt(0);
            notifier.NotifyPermanent(atom, value);
            return notifier;
        }
        else
        {
            Debug.LogError("Not enough notifiers...");
            return null;
        }
    }

    /// <summary>
    /// After notifier shows and disappear, notifier should call this method to be able to be used again.
    /// </summary>
    /// <param name="notifier"></param>
    public void NotifierReady(SideNotifierUI notifier, int index)
    {
        // The index is clamped because other lines may still be out, leaving the list shorter. For
        // example, index 3 with one free line inserts at 1, the end of the list.
        Notifiers.Insert(Mathf.Clamp(index, 0, Notifiers.Count), notifier);
    }

    public void NotifyVulnerability(string text)
    {
        // A call while the panel is showing is ignored, text included. The flag is cleared only
        // when the closing tween ends.
        if (ShowingVulnerability)
        {
            return;
        }

        ShowingVulnerability = true;

        CurrentWidth = VulnerabilitiesNotifier.rectTransform.sizeDelta.x;
        DesiredWidth = VulnerabilityMaxWidth;

        VulnerabilitiesNotifierText.text = text;

        // Widens to the max width over 0.5 s along VulnerabilityCurve, then starts a hide that
        // waits 2 s before narrowing.
        LeanTween.value(gameObject, OnVulnerabilityUpdate, 0.0f, 1.0f, 0.5f).setOnComplete(() => { HideVulnerability(2); }).setEase(VulnerabilityCurve);

        SoundManager.Instance.PlayVulnerability();
    }

    public void HideVulnerability(int timeOffset)
    {
        // The finger-down sprite shows during the wait, and the fist appears as the 0.5 s
        // narrowing starts.
        VulnerabilitiesNotifier.sprite = VulnerabilityFingerDown;

        CurrentWidth = VulnerabilitiesNotifier.rectTransform.sizeDelta.x;

        DesiredWidth = VulnerabilityMinWidth;

        LeanTween.delayedCall(timeOffset, () =>
        {
            VulnerabilitiesNotifier.sprite = VulnerabilityFist;

            LeanTween.value(gameObject, OnVulnerabilityUpdate, 0.0f, 1.0f, 0.5f).setOnComplete(OnVulnerabilityHidden);
        });
    }

    private void OnVulnerabilityUpdate(float factor)
    {
        // Linear blend: with CurrentWidth 100, DesiredWidth 300 and factor 0.5, the width becomes
        // 200.
        VulnerabilitiesNotifier.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, CurrentWidth + (DesiredWidth - CurrentWidth) * factor);
    }

    public void NotifyFail(string text, Fail fail)
    {
        this.Fail = fail;

        WasSomeFail = true;

        CurrentWidth = VulnerabilitiesNotifier.rectTransform.sizeDelta.x;

        DesiredWidth = VulnerabilityMaxWidth;

        VulnerabilitiesNotifierText.text = text;

        // Counts 0 and 1 give the base FailPoints. Above that, the result is base times the
        // multiplier raised to the count, truncated. For example, 100 points with multiplier 1.5
        // and count 3 gives 337.5, which becomes 337.
        if (CurrentFailsCount <= 1)
        {
            CurrentFailPoints = GameSettings.Instance.FailPoints;
        }
        else
        {
            CurrentFailPoints = (int)(GameSettings.Instance.FailPoints * Mathf.Pow(GameSettings.Instance.FailPointsMultiplierEveryNextFail, CurrentFailsCount));
        }

        VulnerabilityPoints.text = CurrentFailPoints.ToString();

        // The factor stops at 0.9, so the panel opens only 90% of the way; from 100 toward 300 it
        // ends at 280. The hide then waits 1 s, and the points leave after 0.5 s.
        LeanTween.value(gameObject, OnVulnerabilityUpdate, 0.0f, 0.9f, 0.5f).setOnComplete(() => 
        { 
            HideVulnerability(1);
            LeanTween.delayedCall(0.5f, HidePoints);
        }).setEase(VulnerabilityCurve);
        LeanTween.alphaText(VulnerabilityPoints.rectTransform, 1.0f, 0.1f);
    }

    private void HidePoints()
    {
        // Points go to the Fail stored by the latest NotifyFail, so a newer fail replaces an
        // earlier one before this runs.
        Fail.OnInflicting(CurrentFailPoints);

        WasSomeFail = false;

        // The points text rises to local Y 125 while fading out; OnVulnerabilityHidden snaps it
        // back to its saved position and transparent color.
        LeanTween.moveLocalY(VulnerabilityPoints.gameObject, 125.0f, 0.1f);
        LeanTween.alphaText(VulnerabilityPoints.rectTransform, 0.0f, 0.1f);

        SoundManager.Instance.PlayPoints();
    }

    private void OnVulnerabilityHidden()
    {
        ShowingVulnerability = false;
        VulnerabilityPoints.rectTransform.anchoredPosition = VulnerabilityPointsPosition;
        VulnerabilityPoints.color = VulnerabilityPointsColor;
    }

    public void NotifyWaiting(string text)
    {
        WaitingCurrentWidth = WaitingNotifier.rectTransform.sizeDelta.x;

        WaitingDesiredWidth = WaitingMaxWidth;

        WaitingNotifierText.text = text;
        // Only the X offset is tweened: -30 shows the panel and -155 hides it, both over 0.5 s on
        // VulnerabilityCurve.
        LeanTween.moveX(WaitingNotifier.rectTransform, WaitingShownOffset, 0.5f).setEase(VulnerabilityCurve);
    }

    public void HideWaiting()
    {
        WaitingCurrentWidth = WaitingNotifier.rectTransform.sizeDelta.x;

        WaitingDesiredWidth = WaitingMinWidth;
        LeanTween.moveX(WaitingNotifier.rectTransform, WaitingHiddenOffset, 0.5f).setEase(VulnerabilityCurve);
    }
}
