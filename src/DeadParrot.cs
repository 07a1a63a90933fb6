/*
 * Shows whose turn it is with one sprite renderer: a round begin points the sprite left for index
 * 0 and right otherwise, each switch flips the direction, and disabling shows the dead sprite.
 * Both round begin and switch play the scene's turn sound.
 */
using UnityEngine;

public class DeadParrot : Indicator 
{
    public Sprite PointingLeft, PointingRight, Dead;

    private bool Left;
	private SpriteRenderer SpriteRenderer;
    
	private void Awake() 
	{
		SpriteRenderer = GetComponent<SpriteRenderer>();
	}

    public override void OnRoundBegin(int index)
    {
        SoundManager.Instance.PlaySceneSound(SceneController.Instance.SceneName, "Turn");

        // Any index other than 0 counts as right, so 1 and 2 both point right.
        Left = index == 0;
        SetSprite();
    }

    public override void Switch()
    {
        SoundManager.Instance.PlaySceneSound(SceneController.Instance.SceneName, "Turn");

        Left = !Left;
        SetSprite();
    }

    public override void Disable()
    {
        SpriteRenderer.sprite = Dead;
    }

    private void SetSprite()
    {
        if (Left)
        {
            SpriteRenderer.sprite = PointingLeft;
        }
        else
        {
            SpriteRenderer.sprite = PointingRight;
        }
    }
}
