/*
 * Converts one sheet row's text columns into typed fields and reads them back as strings. The
 * constructor trims text columns, parses numbers with the invariant culture and booleans without
 * regard to case, and splits the Vulnerability column on "|". Any value that fails to parse is
 * logged, and its field keeps its default of 0 or false. Afterwards the same seventeen columns can
 * be read by position, through the indexer or GetStringDataByIndex. They can also be read by
 * column name through GetStringData, which maps names to those positions through a static
 * dictionary built on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Google2u
{
	/// <summary>
	/// Serializable lets Unity serialize the public fields. Unity does not serialize static fields,
	/// so ColumnIndexes is not stored with a row.
	/// </summary>
	[System.Serializable]
	public class GentelmenListRow : IGoogle2uRow
	{
		public string _Name;
		public string _Spritesheet;
		public float _SpritesheetOffsetX;
		public float _SpritesheetOffsetY;
		public string _VO_ID;
		public string _AnimationScheme;
		public float _PortaitOffsetX;
		public float _PortaitOffsetY;
		public bool _Male;
		/// <summary>
		/// Holds the Vulnerability column split on "|". It is never null after construction, and it
		/// is empty when the column yields no non-empty pieces.
		/// </summary>
		public List<string> _Vulnerability;
		public string _VulnerabilityDesc;
		public string _VulnerabilityDescShort;
		public string _Bio;
		public bool _Locked;
		public bool _Hidden;
		/// <summary>
		/// Parsed as an int; the rows in GentelmenList use -1, 0, 1, 3 and 5.
		/// </summary>
		public int _ToUnlock;
		public int _MultiUnlock;
		/// <summary>
		/// Column-name-to-position map shared by every row of this class. It stays null until the
		/// first GetStringData call with a non-null name.
		/// </summary>
		private static Dictionary<string,int> ColumnIndexes;

		public GentelmenListRow(string __ID, string __Name, string __Spritesheet, string __SpritesheetOffsetX, string __SpritesheetOffsetY, string __VO_ID, string __AnimationScheme, string __PortaitOffsetX, string __PortaitOffsetY, string __Male, string __Vulnerability, string __VulnerabilityDesc, string __VulnerabilityDescShort, string __Bio, string __Locked, string __Hidden, string __ToUnlock, string __MultiUnlock)
		{
			// Created before any parsing, so the list exists even when the Vulnerability column
			// yields no entries.
			_Vulnerability = new List<string>();
			_Name = __Name.Trim();
			_Spritesheet = __Spritesheet.Trim();
			// NumberStyles.Any with InvariantCulture accepts a sign, a decimal point and thousands
			// separators in the invariant format, so "200" gives 200f and "-1.5" gives -1.5f. On
			// failure the field stays 0, an error is logged, and construction continues.
			float _SpritesheetOffsetX_tempFloat = 0f;
			if (float.TryParse(__SpritesheetOffsetX, NumberStyles.Any, CultureInfo.InvariantCulture, out _SpritesheetOffsetX_tempFloat))
			{
				_SpritesheetOffsetX = _SpritesheetOffsetX_tempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _SpritesheetOffsetX string: "+__SpritesheetOffsetX+" to float");
			}
			float _SpritesheetOffsetY_tempFloat = 0f;
			if (float.TryParse(__SpritesheetOffsetY, NumberStyles.Any, CultureInfo.InvariantCulture, out _SpritesheetOffsetY_tempFloat))
			{
				_SpritesheetOffsetY = _SpritesheetOffsetY_tempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _SpritesheetOffsetY string: "+__SpritesheetOffsetY+" to float");
			}
			_VO_ID = __VO_ID.Trim();
			_AnimationScheme = __AnimationScheme.Trim();
			float _PortaitOffsetX_tempFloat = 0f;
			if (float.TryParse(__PortaitOffsetX, NumberStyles.Any, CultureInfo.InvariantCulture, out _PortaitOffsetX_tempFloat))
			{
				_PortaitOffsetX = _PortaitOffsetX_tempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _PortaitOffsetX string: "+__PortaitOffsetX+" to float");
			}
			float _PortaitOffsetY_tempFloat = 0f;
			if (float.TryParse(__PortaitOffsetY, NumberStyles.Any, CultureInfo.InvariantCulture, out _PortaitOffsetY_tempFloat))
			{
				_PortaitOffsetY = _PortaitOffsetY_tempFloat;
			}
			else
			{
				Debug.LogError("Failed To Convert _PortaitOffsetY string: "+__PortaitOffsetY+" to float");
			}
			bool _Male_tempBool = false;
			// bool.TryParse matches "True" and "False" in any letter case and ignores surrounding
			// whitespace, so the sheet's "TRUE" parses. Text such as "1" or "yes" is rejected and
			// leaves _Male false.
			if (bool.TryParse(__Male, out _Male_tempBool))
			{
				_Male = _Male_tempBool;
			}
			else
			{
				Debug.LogError("Failed To Convert _Male string: "+__Male+" to bool");
			}
			// RemoveEmptyEntries drops the gaps left by doubled or trailing separators, before any
			// trimming: "A||B|" yields ["A", "B"]. A piece made only of spaces is not empty at
			// split time, so it is trimmed to an empty string and still added.
			string[] arrayStringVulnerability = __Vulnerability.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < arrayStringVulnerability.Length; ++i)
			{
				_Vulnerability.Add(arrayStringVulnerability[i].Trim());
			}
			_VulnerabilityDesc = __VulnerabilityDesc.Trim();
			_VulnerabilityDescShort = __VulnerabilityDescShort.Trim();
			_Bio = __Bio.Trim();
			bool _Locked_tempBool = false;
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
			// With NumberStyles.Any, int parsing accepts the leading minus in "-1". A value with a
			// nonzero fractional part, or one outside the int range, fails and leaves 0.
			if (int.TryParse(__ToUnlock, NumberStyles.Any, CultureInfo.InvariantCulture, out _ToUnlock_tempInt))
			{
				_ToUnlock = _ToUnlock_tempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _ToUnlock string: "+__ToUnlock+" to int");
			}
			int _MultiUnlock_tempInt = 0;
			if (int.TryParse(__MultiUnlock, NumberStyles.Any, CultureInfo.InvariantCulture, out _MultiUnlock_tempInt))
			{
				_MultiUnlock = _MultiUnlock_tempInt;
			}
			else
			{
				Debug.LogError("Failed To Convert _MultiUnlock string: "+__MultiUnlock+" to int");
			}
		}

		/// <summary>
		/// Must equal the number of indexed columns: 0 to 16 in GetStringDataByIndex and in
		/// ColumnIndexes.
		/// </summary>
		public int Length
		{
			get
			{
				return 17;
			}
		}

		/// <summary>
		/// Valid positions run from 0 to Length - 1; any other value returns an empty string rather
		/// than throwing.
		/// </summary>
		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}
		
		/// <summary>
		/// Position 0 is _Name, the display name (for example "Dirty Potter"), and 16 is
		/// _MultiUnlock. Numbers and booleans go through ToString: on the Potter row, index 8 gives
		/// "True" and index 2 gives "0". Index 9 rejoins the list with "|".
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
					returnString = _Spritesheet.ToString();
					break;
				case 2 :
					returnString = _SpritesheetOffsetX.ToString();
					break;
				case 3 :
					returnString = _SpritesheetOffsetY.ToString();
					break;
				case 4 :
					returnString = _VO_ID.ToString();
					break;
				case 5 :
					returnString = _AnimationScheme.ToString();
					break;
				case 6 :
					returnString = _PortaitOffsetX.ToString();
					break;
				case 7 :
					returnString = _PortaitOffsetY.ToString();
					break;
				case 8 :
					returnString = _Male.ToString();
					break;
				case 9 :
					returnString = string.Join("|", _Vulnerability);
					break;
				case 10 :
					returnString = _VulnerabilityDesc.ToString();
					break;
				case 11 :
					returnString = _VulnerabilityDescShort.ToString();
					break;
				case 12 :
					returnString = _Bio.ToString();
					break;
				case 13 :
					returnString = _Locked.ToString();
					break;
				case 14 :
					returnString = _Hidden.ToString();
					break;
				case 15 :
					returnString = _ToUnlock.ToString();
					break;
				case 16 :
					returnString = _MultiUnlock.ToString();
					break;
			}
			return returnString;
		}

		/// <summary>
		/// Returns an empty string for a null name or for a name not in the map. The lookup is
		/// case-sensitive and uses column names without the leading underscore, so "Bio" works
		/// while "bio" and "_Bio" return empty. This switch must stay in step with
		/// GetStringDataByIndex for each position.
		/// </summary>
		public string GetStringData(string colID)
		{
			string returnString = string.Empty;
			if (colID != null){
				// The map is fully filled in a local variable before it is published to ColumnIndexes.
				// Another caller therefore sees either null or the complete map.
				if (ColumnIndexes == null) {
					Dictionary<string,int> keys = new Dictionary<string,int>(17);
					keys.Add("Name", 0);
					keys.Add("Spritesheet", 1);
					keys.Add("SpritesheetOffsetX", 2);
					keys.Add("SpritesheetOffsetY", 3);
					keys.Add("VO_ID", 4);
					keys.Add("AnimationScheme", 5);
					keys.Add("PortaitOffsetX", 6);
					keys.Add("PortaitOffsetY", 7);
					keys.Add("Male", 8);
					keys.Add("Vulnerability", 9);
					keys.Add("VulnerabilityDesc", 10);
					keys.Add("VulnerabilityDescShort", 11);
					keys.Add("Bio", 12);
					keys.Add("Locked", 13);
					keys.Add("Hidden", 14);
					keys.Add("ToUnlock", 15);
					keys.Add("MultiUnlock", 16);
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
							returnString = _Spritesheet.ToString();
							break;
						case 2 :
							returnString = _SpritesheetOffsetX.ToString();
							break;
						case 3 :
							returnString = _SpritesheetOffsetY.ToString();
							break;
						case 4 :
							returnString = _VO_ID.ToString();
							break;
						case 5 :
							returnString = _AnimationScheme.ToString();
							break;
						case 6 :
							returnString = _PortaitOffsetX.ToString();
							break;
						case 7 :
							returnString = _PortaitOffsetY.ToString();
							break;
						case 8 :
							returnString = _Male.ToString();
							break;
						case 9 :
							returnString = string.Join("|", _Vulnerability);
							break;
						case 10 :
							returnString = _VulnerabilityDesc.ToString();
							break;
						case 11 :
							returnString = _VulnerabilityDescShort.ToString();
							break;
						case 12 :
							returnString = _Bio.ToString();
							break;
						case 13 :
							returnString = _Locked.ToString();
							break;
						case 14 :
							returnString = _Hidden.ToString();
							break;
						case 15 :
							returnString = _ToUnlock.ToString();
							break;
						case 16 :
							returnString = _MultiUnlock.ToString();
							break;
					}
				}
			}
			return returnString;
		}

		/// <summary>
		/// Produces "{Name : Dirty Potter} {Spritesheet : potter2k_sprite} ..." covering all 17
		/// columns, with a trailing space and the full Bio text.
		/// </summary>
		public override string ToString()
		{
			string returnString = string.Empty;
			returnString += "{Name : " + _Name.ToString()+"} ";
			returnString += "{Spritesheet : " + _Spritesheet.ToString()+"} ";
			returnString += "{SpritesheetOffsetX : " + _SpritesheetOffsetX.ToString()+"} ";
			returnString += "{SpritesheetOffsetY : " + _SpritesheetOffsetY.ToString()+"} ";
			returnString += "{VO_ID : " + _VO_ID.ToString()+"} ";
			returnString += "{AnimationScheme : " + _AnimationScheme.ToString()+"} ";
			returnString += "{PortaitOffsetX : " + _PortaitOffsetX.ToString()+"} ";
			returnString += "{PortaitOffsetY : " + _PortaitOffsetY.ToString()+"} ";
			returnString += "{Male : " + _Male.ToString()+"} ";
			returnString += "{Vulnerability : " + string.Join("|", _Vulnerability)+"} ";
			returnString += "{VulnerabilityDesc : " + _VulnerabilityDesc.ToString()+"} ";
			returnString += "{VulnerabilityDescShort : " + _VulnerabilityDescShort.ToString()+"} ";
			returnString += "{Bio : " + _Bio.ToString()+"} ";
			returnString += "{Locked : " + _Locked.ToString()+"} ";
			returnString += "{Hidden : " + _Hidden.ToString()+"} ";
			returnString += "{ToUnlock : " + _ToUnlock.ToString()+"} ";
			returnString += "{MultiUnlock : " + _MultiUnlock.ToString()+"} ";
			return returnString;
		}
	}
}
