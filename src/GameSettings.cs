using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's settings, set in the inspector: label colours, voice-over and log switches, the fail
/// penalty, the game type and the characters of the match.
/// </summary>
public class GameSettings : MonoBehaviour
{
	public enum EGameType
	{
		LOCAL_MULTIPLAYER,
		MULTIPLAYER,
		SINGLE_PLAYER,
	}
	
	public Color FontColorNormal;
	public Color FontColorHighlighted;
	public Color FontColorPressed;
	public Color FontColorDisabled;
	
	public bool EnableVO = true;
	public bool ShowOtherLogs;
	public bool ShowLoadResourceLogs;
	public bool ShowUnloadAssetsLogs;
	
	public int FailPoints = 100;
	public float FailPointsMultiplierEveryNextFail = 1.5f;
	
	public EGameType GameType = EGameType.LOCAL_MULTIPLAYER;
	/// <summary>
	/// The player index of this machine's character in a network game.
	/// </summary>
	public int NetGentelmanIndex;
	/// <summary>
	/// The ids of the match's characters in player order, GentelmenList rowIds names such as "Potter".
	/// </summary>
	public List<string> GentelmenInGame = new List<string>();
	
	public List<Sprite> Icons = new List<Sprite>();
	
	private static GameSettings m_Instance;
	public static GameSettings Instance
	{
		get
		{
			return m_Instance;
		}
	}
	
	void Awake()
	{
		m_Instance = this;
	}
	
	/// <summary>
	/// The icon of that name, or null when there is none.
	/// </summary>
	public Sprite GetIcon(string iconName)
	{
		foreach(var icon in Icons)
		{
			if(icon && icon.name == iconName)
			{
				return icon;
			}
		}
		return null;
	}
	
	/// <summary>
	/// An Android TV is an Android device without touch support.
	/// </summary>
	public static bool CheckIsAndroidTV()
	{
		return Application.platform == RuntimePlatform.Android && !Input.touchSupported;
	}
}
