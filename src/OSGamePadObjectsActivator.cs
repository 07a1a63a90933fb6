/*
 * Keeps a registry of gamepad UI controllers and, once per frame, asks each live one to refresh
 * its visibility. The most recently woken instance is the static Instance, and controllers add
 * themselves to its list when they find it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OSGamePadObjectsActivator : MonoBehaviour
{
	private bool IsActive;
	
	public List<GameObject> ObjectsToActivate = new List<GameObject>();
	public List<OSGamePadUIObjectController> GamePadUIObjectControllerList = new List<OSGamePadUIObjectController>();
	
	private static OSGamePadObjectsActivator m_Instance;
	public static OSGamePadObjectsActivator Instance
	{
		get
		{
			return m_Instance;
		}
	}
	
	public UnityEngine.Object UpdateIconForPlatformSetupsFromObject;
	
	private bool ForceUpdate = true;
	
	public static void ResetInstance()
	{
		m_Instance = null;
		CanFindInstance = true;
	}
	
	void OnDestroy()
	{
		CanFindInstance = true;
	}
	
	void OnApplicationQuit()
	{
		CanFindInstance = true;
	}
		
	void Awake()
	{
		m_Instance = this;
		CanFindInstance = true;
	}
	
	void Update()
	{
		// Walking backwards keeps the remaining indices valid after RemoveAt; a destroyed
		// controller tests false through Unity's object equality and is dropped from the list.
		for(var i = GamePadUIObjectControllerList.Count - 1; i >= 0; i--)
		{
			var currController = GamePadUIObjectControllerList[i];
			if(!currController)
			{
				GamePadUIObjectControllerList.RemoveAt(i);
			}
			else if(currController)
			{
				currController.UpdateVisibility();
			}
		}
		
		ForceUpdate = false;
	}
	
	public void DoForceUpdate()
	{
		ForceUpdate = true;
	}
	
	public void UpdateIconForPlatformSetups()
	{
	}
	
	public static bool CanFindInstance = true;
}
