/*
 * Holds one imported spreadsheet row as typed fields and reads any cell back as a string. The
 * constructor trims text cells, parses bool and int cells, and splits the tag cell.
 * GetStringDataByIndex, the indexer and GetStringData map each column to the same field with the
 * same formatting. GetStringData resolves a column name through a static name-to-position table
 * that is built on its first call and shared by every row.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
namespace Google2u
{
    [System.Serializable]
	public class AtomsListRow : IGoogle2uRow
	{
		public string _OwnedPredicateID;
		public string _Text;
		public string _TextPlural;
		public string _Type;
		/// <summary>
		/// Stays false when the cell cannot be parsed as a bool, since the constructor only logs
		/// that failure.
		/// </summary>
		public bool _GiveToCloud;
		public string _SubstanceGroup;
		public string _FlavourGroup;
		public string _ComboDesc;
		public List<string> _Tags;
		/// <summary>
		/// Stays 0 when the cell is not a valid int; the same holds for _Count.
		/// </summary>
		public int _FinisherValue;
		public string _FinisherAlternative;
		public string _SceneRestricted;
		public string _GentlemanRestricted;
		public int _Count;
		public string _SinceMatchVersion;
		/// <summary>
		/// Column name to position, 0 to 14, matching the switch cases below. It is null until the
		/// first GetStringData call on any row.
		/// </summary>
		private static Dictionary<string, int> ColumnIndexes;
		
		public AtomsListRow(string __ID, string __OwnedPredicateID, string __Text, string __TextPlural, string __Type, string __GiveToCloud, string __SubstanceGroup, string __FlavourGroup, string __ComboDesc, string __Tags, string __FinisherValue, string __FinisherAlternative, string __SceneRestricted, string __GentlemanRestricted, string __Count, string __SinceMatchVersion)
		{
			_Tags = new List<string>();
			_OwnedPredicateID = __OwnedPredicateID.Trim();
			_Text = __Text.Trim();
			_TextPlural = __TextPlural.Trim();
			_Type = __Type.Trim();
			bool giveToCloudOut;
			// bool.TryParse accepts "true" or "false" in any letter case, with surrounding
			// whitespace. Any other text, such as "1" or "yes", reaches the error branch.
			if (bool.TryParse(__GiveToCloud, out giveToCloudOut))
			{
				_GiveToCloud = giveToCloudOut;
			}
			else
			{
				Debug.LogError("Failed To Convert _GiveToCloud string: " + __GiveToCloud + " to bool");
			}
			_SubstanceGroup = __SubstanceGroup.Trim();
			_FlavourGroup = __FlavourGroup.Trim();
			_ComboDesc = __ComboDesc.Trim();
			// RemoveEmptyEntries drops only zero-length pieces, so whitespace-only pieces survive
			// and are trimmed to "". For example, " a | |b|" becomes "a", "" and "b".
			string[] TagsSplit = __Tags.Split("|".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
			for (int iTags = 0; iTags < TagsSplit.Length; ++iTags)
			{
				_Tags.Add(TagsSplit[iTags].Trim());
			}
			int finisherValueOut;
			// With NumberStyles.Any and the invariant culture, group separators and surrounding
			// whitespace are accepted, so " 1,000 " parses to 1000.
			if (int.TryParse(__FinisherValue, NumberStyles.Any, CultureInfo.InvariantCulture, out finisherValueOut))
			{
				_FinisherValue = finisherValueOut;
			}
			else
			{
				Debug.LogError("Failed To Convert _FinisherValue string: " + __FinisherValue + " to int");
			}
			_FinisherAlternative = __FinisherAlternative.Trim();
			_SceneRestricted = __SceneRestricted.Trim();
			_GentlemanRestricted = __GentlemanRestricted.Trim();
			int countOut;
			if (int.TryParse(__Count, NumberStyles.Any, CultureInfo.InvariantCulture, out countOut))
			{
				_Count = countOut;
			}
			else
			{
				Debug.LogError("Failed To Convert _Count string: " + __Count + " to int");
			}
			_SinceMatchVersion = __SinceMatchVersion.Trim();
		}
		
		/// <summary>
		/// Must equal the number of cases in both lookups and of keys in ColumnIndexes (0 to 14).
		/// </summary>
		public int Length
		{
			get { return 15; }
		}

		/// <summary>
		/// Reads a cell by column position, with the same results as GetStringDataByIndex.
		/// </summary>
		public string this[int i]
		{
			get { return GetStringDataByIndex(i); }
		}
		
		public string GetStringDataByIndex(int index)
		{
			string strOut = string.Empty;
			// An index outside 0 to 14 matches no case and returns the empty string.
			switch (index)
			{			
				case 0:
				strOut = _OwnedPredicateID.ToString();
				break;
				case 1:
				strOut = _Text.ToString();
				break;
				case 2:
				strOut = _TextPlural.ToString();
				break;
				case 3:
				strOut = _Type.ToString();
				break;
				case 4:
				// bool.ToString gives "True" or "False", so this cell reads back capitalised
				// whatever case the source used.
				strOut = _GiveToCloud.ToString();
				break;
				case 5:
				strOut = _SubstanceGroup.ToString();
				break;
				case 6:
				strOut = _FlavourGroup.ToString();
				break;
				case 7:
				strOut = _ComboDesc.ToString();
				break;
				case 8:
				// Rejoins the trimmed tags with "|", so the tags "a", "" and "b" read back as
				// "a||b", not as the original cell text.
				strOut = string.Join("|", _Tags);
				break;
				case 9:
				strOut = _FinisherValue.ToString();
				break;
				case 10:
				strOut = _FinisherAlternative.ToString();
				break;
				case 11:
				strOut = _SceneRestricted.ToString();
				break;
				case 12:
				strOut = _GentlemanRestricted.ToString();
				break;
				case 13:
				strOut = _Count.ToString();
				break;
				case 14:
				strOut = _SinceMatchVersion.ToString();
				break;
			}
			return strOut;
		}
		
		public string GetStringData(string colID)
		{
			string strOut = string.Empty;
			
			// Dictionary lookups throw on a null key, so a null name has to return "" here.
			if (colID == null) return strOut;
			
			// Fills the table on first use. Every later call on any row reuses it.
			if (ColumnIndexes == null)
			{
				Dictionary<string, int> keys = new Dictionary<string, int>(15);
				keys.Add("OwnedPredicateID", 0);
				keys.Add("Text", 1);
				keys.Add("TextPlural", 2);
				keys.Add("Type", 3);
				keys.Add("GiveToCloud", 4);
				keys.Add("SubstanceGroup", 5);
				keys.Add("FlavourGroup", 6);
				keys.Add("ComboDesc", 7);
				keys.Add("Tags", 8);
				keys.Add("FinisherValue", 9);
				keys.Add("FinisherAlternative", 10);
				keys.Add("SceneRestricted", 11);
				keys.Add("GentlemanRestricted", 12);
				keys.Add("Count", 13);
				keys.Add("SinceMatchVersion", 14);
				ColumnIndexes = keys;
			}
			
			// Unknown names map to -1, which matches no case and yields "". Matching is
			// case-sensitive, so "text" returns "" while "Text" returns the _Text field.
			switch (ColumnIndexes.TryGetValue(colID, out int val) ? val : -1)
			{			
				case 0:
				strOut = _OwnedPredicateID.ToString();
				break;
				case 1:
				strOut = _Text.ToString();
				break;
				case 2:
				strOut = _TextPlural.ToString();
				break;
				case 3:
				strOut = _Type.ToString();
				break;
				case 4:
				strOut = _GiveToCloud.ToString();
				break;
				case 5:
				strOut = _SubstanceGroup.ToString();
				break;
				case 6:
				strOut = _FlavourGroup.ToString();
				break;
				case 7:
				strOut = _ComboDesc.ToString();
				break;
				case 8:
				strOut = string.Join("|", _Tags);
				break;
				case 9:
				strOut = _FinisherValue.ToString();
				break;
				case 10:
				strOut = _FinisherAlternative.ToString();
				break;
				case 11:
				strOut = _SceneRestricted.ToString();
				break;
				case 12:
				strOut = _GentlemanRestricted.ToString();
				break;
				case 13:
				strOut = _Count.ToString();
				break;
				case 14:
				strOut = _SinceMatchVersion.ToString();
				break;
			}
			
			return strOut;
		}
		
		public override string ToString()
		{
			string strOut = string.Empty;
			// Produces "{Name : value} " for every column in position order, with a trailing space
			// after the last one.
			strOut += "{" + "OwnedPredicateID" + " : " + _OwnedPredicateID.ToString() + "} ";
			strOut += "{" + "Text" + " : " + _Text.ToString() + "} ";
			strOut += "{" + "TextPlural" + " : " + _TextPlural.ToString() + "} ";
			strOut += "{" + "Type" + " : " + _Type.ToString() + "} ";
			strOut += "{" + "GiveToCloud" + " : " + _GiveToCloud.ToString() + "} ";
			strOut += "{" + "SubstanceGroup" + " : " + _SubstanceGroup.ToString() + "} ";
			strOut += "{" + "FlavourGroup" + " : " + _FlavourGroup.ToString() + "} ";
			strOut += "{" + "ComboDesc" + " : " + _ComboDesc.ToString() + "} ";
			strOut += "{" + "Tags" + " : " + string.Join("|", _Tags) + "} ";
			strOut += "{" + "FinisherValue" + " : " + _FinisherValue.ToString() + "} ";
			strOut += "{" + "FinisherAlternative" + " : " + _FinisherAlternative.ToString() + "} ";
			strOut += "{" + "SceneRestricted" + " : " + _SceneRestricted.ToString() + "} ";
			strOut += "{" + "GentlemanRestricted" + " : " + _GentlemanRestricted.ToString() + "} ";
			strOut += "{" + "Count" + " : " + _Count.ToString() + "} ";
			strOut += "{" + "SinceMatchVersion" + " : " + _SinceMatchVersion.ToString() + "} ";
			return strOut;
		}
	}

} // namespace Google2u
