using UnityEngine.UI;

/// <summary>
/// The game's answer button.
/// </summary>
public class CloudButton : Button
{
}
