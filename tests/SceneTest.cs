/*
 * Supplies the scene harness every test class derives from: a constructor that builds an inactive
 * root holding a GameSettings object, helpers to add components, start the scene, run frames, read
 * the last sound and switch controllers, and a Dispose that puts global state back. Tests add
 * objects first, call Begin once, then advance time with Frames or UnityHost.RunFrame in 0.1 s
 * steps. Dispose resets the statics the tests touch so the next test starts from the same
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The scripts keep static singletons and read the working directory.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene as Unity would: objects under an inactive root, inspector values set, then
/// activated and run frame by frame; everything is destroyed after the test.
/// </summary>
public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// Written into the settings below and compared against by the button tests.
	/// </summary>
	protected static readonly Color Normal = new Color(1f, 1f, 1f), Highlighted = new Color(1f, 1f, 0f), Pressed = new Color(1f, 0.5f, 0f), Disabled = new Color(0.5f, 0.5f, 0.5f);
	protected readonly GameObject Root;
	protected readonly GameSettings Settings;
	/// <summary>
	/// Filled by OnLog with error messages only, for tests that assert on logged errors.
	/// </summary>
	protected readonly List<string> Errors = new List<string>();

	protected SceneTest()
	{
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		Application.logMessageReceived += OnLog;
		Root = new GameObject("Scene");
		Root.SetActive(false);
		Settings = Add<GameSettings>("Settings");
		Settings.FontColorNormal = Normal;
		Settings.FontColorHighlighted = Highlighted;
		Settings.FontColorPressed = Pressed;
		Settings.FontColorDisabled = Disabled;
		// Two players by default; tests needing more replace the list.
		Settings.GentelmenInGame = new List<string> { "Potter", "Wizard" };
	}

	private void OnLog(string condition, string stackTrace, LogType type)
	{
		if (type == LogType.Error) Errors.Add(condition);
	}

	protected static GameObject Make(string name, Transform parent, params Type[] components)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	protected T Add<T>(string name, Transform parent = null, params Type[] others) where T : Component
	{
		// The requested type is appended last, so the others are added before it; the parent
		// defaults to the root.
		return Make(name, parent ?? Root.transform, others.Append(typeof(T)).ToArray()).GetComponent<T>();
	}

	protected void Begin()
	{
		Root.SetActive(true);
		// One 0.1 s frame after activation so start-up work has run before assertions.
		UnityHost.RunFrame(0.1f);
	}

	protected static void Frames(float seconds)
	{
		// Rounds seconds * 10 to a frame count: 0.2 gives two frames, and 0.25 gives 2.5, which
		// Math.Round takes to 2.
		for (int i = 0; i < Math.Round(seconds * 10); i++) UnityHost.RunFrame(0.1f);
	}

	/// <summary>The sound played since the last call, or null.</summary>
	protected static string Played()
	{
		AudioSource audio = SoundManager.Instance.GetComponent<AudioSource>();
		string played = audio.clip ? audio.clip.name : null;
		// Clearing the clip makes the next call report only sounds played after this one.
		audio.clip = null;
		return played;
	}

	protected static void UseController(ControllerType type)
	{
		// A joystick is connected first so there is one to switch to.
		if (type == ControllerType.Joystick) ReInput.controllers.ConnectJoystick();
		ReInput.controllers.UseController(type);
	}

	protected static PointerEventData Pointer()
	{
		return new PointerEventData(EventSystem.current);
	}

	protected static OSInputController AddIcons(OSInputController input)
	{
		// Four setups in Normal, Highlighted, Pressed, Disabled order, each with BtnA_<state> and
		// BtnA_<state>_Android sprites.
		foreach (string state in new[] { "Normal", "Highlighted", "Pressed", "Disabled" })
		{
			input.IconForPlatformSetups.Add(new OSInputController.IconForPlatformSetup { Default = Sprite.Create("BtnA_" + state, 48, 48), Android = Sprite.Create("BtnA_" + state + "_Android", 48, 48) });
		}
		return input;
	}

	public virtual void Dispose()
	{
		Application.logMessageReceived -= OnLog;
		// Scene objects are destroyed before the statics below are reset.
		UnityHost.DestroyAll();
		while (ReInput.controllers.joystickCount > 0) ReInput.controllers.DisconnectJoystick();
		ReInput.controllers.UseController(ControllerType.Mouse);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.touchSupported = false;
		I2.Loc.ScriptLocalization.Translations.Clear();
		GentelmenListManager.AdditionalVOList.Clear();
		GameState.Instance.SteamEnabled = GameState.Instance.SteamWorkshopEnabled = false;
		// Reset last because a subclass may have changed the working directory during its test.
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);
	}
}
