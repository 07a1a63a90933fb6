using System;
using System.Collections.Generic;

/// <summary>
/// The characters of the GentelmenList table that the game offers, and the workshop voice packs.
/// </summary>
public static class GentelmenListManager
{
	/// <summary>
	/// A workshop voice pack on disk for the character with that VO id.
	/// </summary>
	[Serializable]
	public class AdditionalVO
	{
		public string _VO_ID;
		public string _Path;
	}
	
	/// <summary>
	/// Filled by the workshop layer.
	/// </summary>
	public static List<AdditionalVO> AdditionalVOList = new List<AdditionalVO>();
	
	/// <summary>
	/// The rows in table order, leaving out the locked and the hidden ones unless asked for.
	/// </summary>
	public static Google2u.GentelmenListRow[] GetGentelmanList(bool includeLocked, bool includeHidden)
	{
		List<Google2u.GentelmenListRow> list = new List<Google2u.GentelmenListRow>();
		foreach (Google2u.GentelmenListRow row in Google2u.GentelmenList.Instance.Rows)
		{
			if ((includeLocked || !row._Locked) && (includeHidden || !row._Hidden))
			{
				list.Add(row);
			}
		}
		return list.ToArray();
	}
	
	public static bool IsGentelmanAvailableInGame(Google2u.GentelmenListRow row)
	{
		return !row._Locked && !row._Hidden;
	}
}
