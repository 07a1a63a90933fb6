/*
 * Turns one scene row's text into typed fields and exposes its ten columns as strings, by position
 * or by name. The constructor trims text and parses the two indices and ToUnlock as
 * invariant-culture ints, and Locked and Hidden as booleans. Any failure is logged and leaves that
 * field at 0 or false. Name lookups go through a static map, built on the first GetStringData
 * call, that gives each column the same position the index switch uses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	[System.Serializable]
	public class SceneListRow : IGoogle2uRow
	{
		public string _Name;
		public string _UnitySceneName;
		public int _PortraitIndex;
		public int _GentelmanToStartIndex;
		public string _Info;
		public string _OwnerGentelmanID;
		/// <summary>
		/// Stored as trimmed text. SceneList passes "RANDOM" here besides "TRUE" and "FALSE", and a
		/// bool parse would reject it.
		/// </summary>
		public string _OwnerStartsIntro;
		public bool _Locked;
		public bool _Hidden;
		public int _ToUnlock;
		/// <summary>
		/// Shared by every SceneListRow and separate from the map in GentelmenListRow; it stays
		/// null until first needed.
		/// </summary>
		private static Dictionary<string,int> ColumnIndexes;

		public SceneListRow(string __ID, string __Name, string __UnitySceneName, string __PortraitIndex, string __GentelmanToStartIndex, string __Info, string __OwnerGentelmanID, string __OwnerStartsIntro, string __Locked, string __Hidden, string __ToUnlock)
		{
			_Name = __Name.Trim();
			_UnitySceneName = __UnitySceneName.Trim();
			int _PortraitIndex_tempInt = 0;
			// Example: "2" gives 2 and "-1" gives -1. Text that fails to parse leaves 0, which is
			// also a valid index, so only the log tells the two cases apart.
			if (int.TryParse(__PortraitIndex, NumberStyles.Any, CultureInfo.InvariantCulture, out _PortraitIndex_tempInt))
			{
				_PortraitIndex = _PortraitIndex_tempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _PortraitIndex string: "+__PortraitIndex+" to int");
			}
			int _GentelmanToStartIndex_tempInt = 0;
			if (int.TryParse(__GentelmanToStartIndex, NumberStyles.Any, CultureInfo.InvariantCulture, out _GentelmanToStartIndex_tempInt))
			{
				_GentelmanToStartIndex = _GentelmanToStartIndex_tempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _GentelmanToStartIndex string: "+__GentelmanToStartIndex+" to int");
			}
			_Info = __Info.Trim();
			_OwnerGentelmanID = __OwnerGentelmanID.Trim();
			_OwnerStartsIntro = __OwnerStartsIntro.Trim();
			bool _Locked_tempBool = false;
			// The parse ignores letter case, so "FALSE" becomes false. Any other word also leaves
			// false and logs an error.
			if (bool.TryParse(__Locked, out _Locked_tempBool))
			{
				_Locked = _Locked_tempBool;
			}
			else
			{
				Debug.LogError("Failed To Convert _Locked string: "+__Locked+" to bool");
			}
			bool _Hidden_tempBool = false;
			if (bool.TryParse(__Hidden, out _Hidden_tempBool))
			{
				_Hidden = _Hidden_tempBool;
			}
			else
			{
				Debug.LogError("Failed To Convert _Hidden string: "+__Hidden+" to bool");
			}
			int _ToUnlock_tempInt = 0;
			if (int.TryParse(__ToUnlock, NumberStyles.Any, CultureInfo.InvariantCulture, out _ToUnlock_tempInt))
			{
				_ToUnlock = _ToUnlock_tempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _ToUnlock string: "+__ToUnlock+" to int");
			}
		}

		/// <summary>
		/// Must equal the number of columns: indices 0 to 9 in both switches and in ColumnIndexes.
		/// </summary>
		public int Length
		{
			get
			{
				return 10;
			}
		}

		/// <summary>
		/// Accepts 0 to 9; other indices return an empty string.
		/// </summary>
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		
		/// <summary>
		/// Position 5 returns the owner id, for example "Wizard" for HobbitCave. Position 7 returns
		/// "False" for that row, because bool.ToString capitalizes only the first letter.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string returnString = string.Empty;
			switch(index)
			{
				case 0 :
					returnString = _Name.ToString();
					break;
				case 1 :
					returnString = _UnitySceneName.ToString();
					break;
				case 2 :
					returnString = _PortraitIndex.ToString();
					break;
				case 3 :
					returnString = _GentelmanToStartIndex.ToString();
					break;
				case 4 :
					returnString = _Info.ToString();
					break;
				case 5 :
					returnString = _OwnerGentelmanID.ToString();
					break;
				case 6 :
					returnString = _OwnerStartsIntro.ToString();
					break;
				case 7 :
					returnString = _Locked.ToString();
					break;
				case 8 :
					returnString = _Hidden.ToString();
					break;
				case 9 :
					returnString = _ToUnlock.ToString();
					break;
			}
			return returnString;
		}

		/// <summary>
		/// Null or unknown names return an empty string, and so do case mismatches such as "name".
		/// "UnitySceneName" maps to 1, so on the Asia row it returns "asia".
		/// </summary>
		public string GetStringData(string colID)
		{
			string returnString = string.Empty;
			if (colID != null){
				// The map is built completely before it is assigned to ColumnIndexes, so a reader never sees
				// a half-filled map.
				if (ColumnIndexes == null) {
					Dictionary<string,int> keys = new Dictionary<string,int>(10);
					keys.Add("Name", 0);
					keys.Add("UnitySceneName", 1);
					keys.Add("PortraitIndex", 2);
					keys.Add("GentelmanToStartIndex", 3);
					keys.Add("Info", 4);
					keys.Add("OwnerGentelmanID", 5);
					keys.Add("OwnerStartsIntro", 6);
					keys.Add("Locked", 7);
					keys.Add("Hidden", 8);
					keys.Add("ToUnlock", 9);
					ColumnIndexes = keys;
				}
				int returnInt = -1;
 				if (ColumnIndexes.TryGetValue(colID, out returnInt)) 
				{
                    switch(returnInt)
					{
						case 0 :
							returnString = _Name.ToString();
							break;
						case 1 :
							returnString = _UnitySceneName.ToString();
							break;
						case 2 :
							returnString = _PortraitIndex.ToString();
							break;
						case 3 :
							returnString = _GentelmanToStartIndex.ToString();
							break;
						case 4 :
							returnString = _Info.ToString();
							break;
						case 5 :
							returnString = _OwnerGentelmanID.ToString();
							break;
						case 6 :
							returnString = _OwnerStartsIntro.ToString();
							break;
						case 7 :
							returnString = _Locked.ToString();
							break;
						case 8 :
							returnString = _Hidden.ToString();
							break;
						case 9 :
							returnString = _ToUnlock.ToString();
							break;
					}
				}
			}
			return returnString;
		}

		/// <summary>
		/// Lists all ten columns as "{Column : value} " pairs, for example "{Name : Kung Fu's
		/// Coming To Dinner} ..." for Asia.
		/// </summary>
		public override string ToString()
		{
			string returnString = string.Empty;
			returnString += "{Name : " + _Name.ToString()+"} ";
			returnString += "{UnitySceneName : " + _UnitySceneName.ToString()+"} ";
			returnString += "{PortraitIndex : " + _PortraitIndex.ToString()+"} ";
			returnString += "{GentelmanToStartIndex : " + _GentelmanToStartIndex.ToString()+"} ";
			returnString += "{Info : " + _Info.ToString()+"} ";
			returnString += "{OwnerGentelmanID : " + _OwnerGentelmanID.ToString()+"} ";
			returnString += "{OwnerStartsIntro : " + _OwnerStartsIntro.ToString()+"} ";
			returnString += "{Locked : " + _Locked.ToString()+"} ";
			returnString += "{Hidden : " + _Hidden.ToString()+"} ";
			returnString += "{ToUnlock : " + _ToUnlock.ToString()+"} ";
			return returnString;
		}
	}
}
