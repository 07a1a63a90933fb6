/*
 * Shows or hides a gamepad hint object and swaps its sprites to the platform variant. Each
 * instance registers with the activator singleton, whose Update calls UpdateVisibility every
 * frame. CanShow combines the input state, an Android TV flag and a per-player filter; the hint is
 * then activated and its sprites refreshed, or it is hidden. While the hint shows,
 * ObjectToDeactivate is hidden, and it is shown again when the hint hides or is disabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class OSGamePadUIObjectController : MonoBehaviour
{
	public bool OnlyForAndroidTV;
	
	private OSGamePadObjectsActivator GamePadObjectsActivator;
	
	public GameObject ObjectToDeactivate; 
	
	private Image SelectableImage;
	
	public Image IconImage; 
	
	public enum SelectionState
	{
		Normal,
		Highlighted,
		Pressed,
		Disabled,
	}
	
	public SelectionState CurrentState;
	
	public bool DoUpdateGraphicByState = true;
	private Selectable ParentSelectable;
	
	/// <summary>
	/// -1 shows the hint for any player; other values are matched in CanShow against the current,
	/// networked or single-player index.
	/// </summary>
	public int OnlyForPlayerIndex = -1;
	
	private bool WasIni;
	/// <summary>
	/// Called from Awake, Start and UpdateState because the activator instance may not exist yet
	/// during Awake; WasIni is set once it is found and stops double registration.
	/// </summary>
	void Ini()
	{
		if(!WasIni)
		{
			GamePadObjectsActivator = OSGamePadObjectsActivator.Instance;
			SelectableImage = GetComponent<Image>();
			if(GamePadObjectsActivator && 
			   !GamePadObjectsActivator.GamePadUIObjectControllerList.Contains(this))
			{
				GamePadObjectsActivator.GamePadUIObjectControllerList.Add(this);
			}
			// Stays false while no activator exists, so the next call retries the lookup and
			// registration.
			WasIni = GamePadObjectsActivator;
		}
	}
	
	void Awake()
	{
		Ini();
	}
	
	void Start()
	{
		Ini();
		
		if(DoUpdateGraphicByState)
		{
			ParentSelectable = GetComponentInParent<Selectable>();
			// A non-interactable parent starts the hint in the disabled graphic.
			if(ParentSelectable && !ParentSelectable.interactable)
			{
				UpdateState(SelectionState.Disabled);
			}
			
			if(IconImage && IconImage.sprite)
			{
				IconImage.SetNativeSize();
			}
		}
	}
	
	void OnEnable()
	{
		UpdateVisibility();
	}
	
	void OnDisable()
	{
		// Brings back the object the hint stands in for whenever the hint is disabled.
		if(ObjectToDeactivate)
		{
			ObjectToDeactivate.SetActive(true);
		}
	}
	
	public void UpdateState(SelectionState state)
	{
		Ini();
		
		// CurrentState starts as Normal, so a first call with Normal changes nothing.
		if(CurrentState != state)
		{
			CurrentState = state;
			if(SelectableImage && SelectableImage.sprite && GamePadObjectsActivator)
			{
				string currSpriteName = SelectableImage.sprite.name;
				// Any state word in the sprite name becomes a placeholder and then the new state's
				// word; for example "PadANormal" with Pressed becomes "PadA@@@" and then
				// "PadAPressed".
				string replaceTempStr = "@@@";
				
				if(DoUpdateGraphicByState)
				{					
					currSpriteName = currSpriteName.Replace("Normal", replaceTempStr);
					currSpriteName = currSpriteName.Replace("Disabled", replaceTempStr);
					currSpriteName = currSpriteName.Replace("Highlighted", replaceTempStr);
					currSpriteName = currSpriteName.Replace("Pressed", replaceTempStr);
					
					switch(CurrentState)
					{
					case SelectionState.Normal:
						currSpriteName = currSpriteName.Replace(replaceTempStr, "Normal");
						break;
					case SelectionState.Disabled:
						currSpriteName = currSpriteName.Replace(replaceTempStr, "Disabled");
						break;
					case SelectionState.Highlighted:
						currSpriteName = currSpriteName.Replace(replaceTempStr, "Highlighted");
						break;
					case SelectionState.Pressed:
						currSpriteName = currSpriteName.Replace(replaceTempStr, "Pressed");
						break;
					}
				}
				
				// A leftover placeholder means no state word was written back; otherwise the first
				// setup whose default or Android sprite has that name supplies the sprite.
				if(!currSpriteName.Contains(replaceTempStr))
				{
					foreach(var icon in OSInputController.Instance.IconForPlatformSetups)
					{
						if(icon != null && icon.Default != null)
						{
							if( icon.Default.name == currSpriteName ||
							   (icon.Android && icon.Android.name == currSpriteName))
							{
								// On Android the Android sprite is used when one is set; on other
								// platforms the default sprite is used.
								if(Application.platform == RuntimePlatform.Android)
								{
									if(SelectableImage.sprite != icon.Android && icon.Android)
									{
										SelectableImage.sprite = icon.Android;
									}
								}
								else
								{
									if(SelectableImage.sprite != icon.Default && icon.Default)
									{
										SelectableImage.sprite = icon.Default;	
									}
								}
								break;
							}
						}
					}
				}
			}
		}
	}
	
	private bool CanShow()
	{
		// A hint marked for Android TV stays hidden on other devices, whatever the input state.
		if(OnlyForAndroidTV && !GameSettings.CheckIsAndroidTV())
		{
			return false;
		}
		// Showing needs gamepads enabled, gamepad as the last input type and a gamepad present; in
		// every other case the hint is hidden.
		if(OSInputController.Instance.GamePadsEnabled &&
		   OSInputController.Instance.LastInputType == OSInputController.InputType.Gamepad && 
		   OSInputController.Instance.IsAnyGamepadController())
		{
			if(OnlyForPlayerIndex == -1 || !SceneController.Instance)
			{
				return true;
			}
			else
			{
				// A player-specific hint shows in local multiplayer only for the current player
				// during a game with no active intro, in network multiplayer only for the
				// NetGentelmanIndex player, and in any other game type only for player 0.
				if((GameBaseController.Instance &&
				    GameBaseController.Instance.IsDuringGame() &&
				    !(SceneController.Instance.Intro && SceneController.Instance.Intro.gameObject.GetActive()) &&
				    GameSettings.Instance.GameType == GameSettings.EGameType.LOCAL_MULTIPLAYER && 
				    GameController.GCInstance && GameBaseController.Instance.GetCurrentPlayerIndex() == OnlyForPlayerIndex) || 
				   (GameSettings.Instance.GameType == GameSettings.EGameType.MULTIPLAYER && OnlyForPlayerIndex == GameSettings.Instance.NetGentelmanIndex) ||
				   ((GameSettings.Instance.GameType != GameSettings.EGameType.LOCAL_MULTIPLAYER &&
				     GameSettings.Instance.GameType != GameSettings.EGameType.MULTIPLAYER) &&
				    OnlyForPlayerIndex == 0))
				{
					return true;
				}
			}
		}
		return false;
	}
	
	public void UpdateVisibility()
	{
		if(CanShow())
		{
			// Activating runs OnEnable, which calls this method again, so the sprites are
			// refreshed on a later pass once the object is active.
			if(!gameObject.GetActive())
			{
				gameObject.SetActive(true);
			}
			else
			{
				if(SelectableImage && GamePadObjectsActivator)
				{
					// Matches the current sprite by reference against either variant, whereas
					// UpdateState matches by name.
					foreach(var icon in OSInputController.Instance.IconForPlatformSetups)
					{
						if(icon != null && icon.Default != null)
						{
							if(icon.Default == SelectableImage.sprite ||
							   icon.Android == SelectableImage.sprite)
							{
								if(Application.platform == RuntimePlatform.Android)
								{
									if(SelectableImage.sprite != icon.Android && icon.Android)
									{
										SelectableImage.sprite = icon.Android;
									}
								}
								else
								{
									if(SelectableImage.sprite != icon.Default && icon.Default)
									{
										SelectableImage.sprite = icon.Default;
									}
								}
								break;
							}
						}
					}
				}
				
				if(IconImage && GamePadObjectsActivator)
				{
					foreach(var icon in OSInputController.Instance.IconForPlatformSetups)
					{
						if(icon != null && icon.Default != null)
						{
							if(icon.Default == IconImage.sprite ||
							   icon.Android == IconImage.sprite)
							{
								if(Application.platform == RuntimePlatform.Android)
								{
									if(IconImage.sprite != icon.Android && icon.Android)
									{
										IconImage.sprite = icon.Android;
										IconImage.SetNativeSize();
									}
								}
								else
								{
									if(IconImage.sprite != icon.Default && icon.Default)
									{
										IconImage.sprite = icon.Default;
										IconImage.SetNativeSize();
									}
								}
								break;
							}
						}
					}
					
					// Resizes on every pass, not only when the sprite changed.
					IconImage.SetNativeSize();
					
					if(ParentSelectable)
					{
						var newColor = IconImage.color;
						// Half transparency marks a non-interactable parent.
						newColor.a = ParentSelectable.interactable ? 1.0f : 0.5f;
						if(IconImage.color != newColor)
						{
							IconImage.color = newColor;
						}
					}
				}
				
				if(ObjectToDeactivate)
				{
					ObjectToDeactivate.SetActive(false);
				}
			}
		}
		else
		{	
			// Hiding the hint brings back the object it replaces.
			gameObject.SetActive(false);
			
			if(ObjectToDeactivate)
			{
				ObjectToDeactivate.SetActive(true);
			}
		}
	}
}
