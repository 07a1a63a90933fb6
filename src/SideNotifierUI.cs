/*
 * Animates one side text line. Notify fades it in and, two seconds later, fades it out.
 * NotifyPermanent fades it in with no timed fade. The controller lends it out from its pool and
 * wires it up with Setup. When a fade-out completes, Hide deactivates the object and returns it to
 * that pool under its own index.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Part of SideNotifierUIController.
/// Takes care of showing permanent and temporary texts on side. Temporary disappear in few seconds. Multiple SideNotifierUis can be shown together.
/// </summary>
public class SideNotifierUI : MonoBehaviour
{
    private SideNotifierUIController Controller;
    /// <summary>
    /// Pool slot this line came from, handed back on return so it goes back near its old place.
    /// </summary>
    private int Index; //index in SideNoitifierUIController's list

    private Text Text;

    private Vector2 DefaultPosition = new Vector2(0.0f, 0.0f);
    private Vector3 ToPosition = new Vector3(210.0f, 0.0f, 0.0f);
    private Vector3 FadeOutPosition = new Vector3(0.0f, 0.0f, 0.0f);

    private void Awake()
    {
        Text = GetComponent<Text>();

        // Captures the inspector anchored position so every later show starts from the same place.
        Vector2 pos = Text.rectTransform.anchoredPosition;

        DefaultPosition = pos;
        ToPosition = new Vector3(ToPosition.x, pos.y, 0.0f);
        FadeOutPosition = new Vector3(FadeOutPosition.x, pos.y, 0.0f);
    }

    public void Setup(SideNotifierUIController controller, int index)
    {
        Controller = controller;
        Index = index;
    }

    public void Notify(string text)
    {
        // Resets the position, then tweens alpha from its current value to 1 over 0.25 s. The
        // fade-out is scheduled 2 s after this call, so the text stays fully visible for about
        // 1.75 s.
        gameObject.SetActive(true);

        Text.text = text;
        Text.rectTransform.anchoredPosition = DefaultPosition;
        LeanTween.textAlpha(Text.rectTransform, 1.0f, 0.25f);
        LeanTween.delayedCall(2.0f, FadeOut);
    }

    public void UpdateCombo(Atom atom, int value)
    {
        // With ComboDesc "chain" and value 3, the label reads "CHAIN X 3".
        Text.text = atom.ComboDesc.ToUpper() + " X " + value;
    }

    /// <summary>
    /// No fade is scheduled here. Only a call to FadeOut on the returned notifier ends this text
    /// and gives the line back to the pool.
    /// </summary>
    public void NotifyPermanent(Atom atom, int value)
    {
        gameObject.SetActive(true);

        UpdateCombo(atom, value);
        Text.rectTransform.anchoredPosition = DefaultPosition;
        LeanTween.textAlpha(Text.rectTransform, 1.0f, 0.25f);
    }

    private void WaitAndFadeOut()
    {
        LeanTween.textAlpha(Text.rectTransform, 0.0f, 0.5f).setDelay(0.5f);
    }

    public void FadeOut()
    {
        LeanTween.textAlpha(Text.rectTransform, 0.0f, 0.5f).setOnComplete(() => { Hide(); });
    }

    private void Hide()
    {
        gameObject.SetActive(false);
        Controller.NotifierReady(this, Index);
    }
}
