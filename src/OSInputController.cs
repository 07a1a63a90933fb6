using System;
using System.Collections.Generic;
using Rewired;
using UnityEngine;

/// <summary>
/// Reads the input devices each frame and tells which kind of input was used last.
/// </summary>
public class OSInputController : MonoBehaviour
{
	public enum InputType
	{
		Mouse,
		Keyboard,
		Gamepad,
	}
	
	/// <summary>
	/// A sprite and its Android variant.
	/// </summary>
	[Serializable]
	public class IconForPlatformSetup
	{
		public Sprite Default;
		public Sprite Android;
	}
	
	public List<IconForPlatformSetup> IconForPlatformSetups = new List<IconForPlatformSetup>();
	
	public bool GamePadsEnabled = true;
	
	public InputType LastInputType { get; private set; }
	
	/// <summary>
	/// True while the last input is the gamepad or the keyboard.
	/// </summary>
	public bool IsDigitalNavigationActive
	{
		get
		{
			return LastInputType == InputType.Gamepad || LastInputType == InputType.Keyboard;
		}
	}
	
	private static OSInputController m_Instance;
	public static OSInputController Instance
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
	
	void Update()
	{
		Controller controller = ReInput.controllers.GetLastActiveController();
		if(controller == null)
		{
			return;
		}
		switch(controller.type)
		{
		case ControllerType.Joystick:
			LastInputType = InputType.Gamepad;
			break;
		case ControllerType.Keyboard:
			LastInputType = InputType.Keyboard;
			break;
		case ControllerType.Mouse:
			LastInputType = InputType.Mouse;
			break;
		}
	}
	
	/// <summary>
	/// True while a joystick is connected.
	/// </summary>
	public bool IsAnyGamepadController()
	{
		return ReInput.controllers.joystickCount > 0;
	}
}
