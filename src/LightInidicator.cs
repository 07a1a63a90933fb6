/*
 * Drives an animator that shows the active side: a round begin reactivates the object and fires
 * the start trigger for left (index 0) or right (any other index), each switch fires the move
 * trigger toward the other side, and disabling deactivates the whole object. The most recently
 * woken instance is exposed statically, and PlayAudio plays the attached audio source.
 */
using UnityEngine;

public class LightInidicator : Indicator 
{
    private static LightInidicator _Instance;
    public static LightInidicator Instance { get { return _Instance; } }

	private Animator Animator;
	private AudioSource Audio;
    private bool Left;

	private void Awake() 
	{
        _Instance = this;

		Animator = GetComponent<Animator>();
		Audio = GetComponent<AudioSource>();
	}

	private void Start () 
	{

	}
	
	private void Update () 
	{

	}

    public override void OnRoundBegin(int index)
    {
        gameObject.SetActive(true);

        if(index == 0)
        {
            StartLeft();
        }
        else
        {
            StartRight();
        }
    }

    private void StartLeft()
    {
        Left = true;
        // Clearing the opposite trigger stops a pending, unconsumed trigger from firing a second
        // transition.
        Animator.ResetTrigger("StartRight");
        Animator.SetTrigger("StartLeft");
    }

    private void StartRight()
    {
        Left = false;
        Animator.ResetTrigger("StartLeft");
        Animator.SetTrigger("StartRight");
    }

    public override void Switch()
    {
        // Left still holds the side before the switch, so the move goes to the other side and the
        // flag is flipped only afterwards.
        if (Left)
        {
            Animator.ResetTrigger("MoveLeft");
            Animator.SetTrigger("MoveRight");
        }
        else
        {
            Animator.ResetTrigger("MoveRight");
            Animator.SetTrigger("MoveLeft");
        }

        Left = !Left;
    }

    public override void Disable()
    {
        gameObject.SetActive(false);
    }

    public void PlayAudio()
    {
        Audio.Play();
    }
}
