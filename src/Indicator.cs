/*
 * Abstract MonoBehaviour base whose subclasses implement round-begin, switch and disable hooks.
 */
using UnityEngine;

public abstract class Indicator : MonoBehaviour
{
	public abstract void OnRoundBegin(int index);

	public abstract void Switch();

	public abstract void Disable();
}
