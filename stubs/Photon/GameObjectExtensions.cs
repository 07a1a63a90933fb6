// Small replacement for the GameObject.GetActive() extension of Photon PUN, the one part of it that
// the game's scripts call.
using UnityEngine;

public static class GameObjectExtensions
{
	/// <summary>Whether the object is active in the hierarchy.</summary>
	public static bool GetActive(this GameObject target)
	{
		return target.activeInHierarchy;
	}
}
