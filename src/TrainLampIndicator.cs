/*
 * Lights one lamp per turn from an array: a round begin plays the turn sound and turns on the lamp
 * at the round index, each switch turns the current lamp off and advances cyclically, and
 * disabling turns every lamp off.
 */
using UnityEngine;

public class TrainLampIndicator : Indicator 
{
    public SpriteRenderer[] Lamps;

    private int CurrentLamp;

    public override void Disable()
    {
        for (int i = 0; i < Lamps.Length; ++i)
        {
            Lamps[i].gameObject.SetActive(false);
        }
    }

    public override void OnRoundBegin(int index)
    {
        SoundManager.Instance.PlaySceneSound(SceneController.Instance.SceneName, "Turn");

        CurrentLamp = index;
        Lamps[CurrentLamp].gameObject.SetActive(true);
    }

    public override void Switch()
    {
        SoundManager.Instance.PlaySceneSound(SceneController.Instance.SceneName, "Turn");

        Lamps[CurrentLamp].gameObject.SetActive(false);
        // The modulo wraps the index, so with three lamps index 2 moves to 0.
        CurrentLamp = (CurrentLamp + 1) % Lamps.Length;
        Lamps[CurrentLamp].gameObject.SetActive(true);
    }
}
