/*
 * Uses the same lookup scheme as GentelmenList, holding eleven scene rows behind a lazily created
 * shared instance. Rows are added in rowIds order and lookups cast the enum to a list index, so
 * HobbitCave is Rows[0] and Gym is Rows[10]. String lookups that match no member are logged and
 * return null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	public sealed class SceneList : IGoogle2uDB
	{
		public enum rowIds
		{
			HobbitCave,
			WestWorld,
			NursingHome,
			GreenScreen,
			Asia,
			Money,
			WhiteHouse,
			Cemetery,
			Casino,
			Gladiators,
			Gym
		}

		public string[] rowNames = new string[]{"HobbitCave", "WestWorld", "NursingHome", "GreenScreen", "Asia", "Money", "WhiteHouse", "Cemetery", "Casino", "Gladiators", "Gym"};
		public List<SceneListRow> Rows = new List<SceneListRow>();
		private  SceneList()
		{
			// After the id and display name come: the Unity scene name, portrait index, start
			// index, info text, owner id, owner-starts-intro text, Locked, Hidden and ToUnlock.
			// The owner ids reuse names from GentelmenList.rowIds, and "Marilyn" owns both
			// NursingHome and Gym.
			Rows.Add(new SceneListRow("HobbitCave", "One To Fool Them All", "hobbitcave", "2", "1", "Cave full of juicy hobbits.", "Wizard", "FALSE", "FALSE", "FALSE", "0"));
			Rows.Add(new SceneListRow("WestWorld", "The Good, The Bad and Your Momma", "westworld", "5", "1", "Wild West only for real men.", "Potter", "TRUE", "FALSE", "FALSE", "0"));
			Rows.Add(new SceneListRow("NursingHome", "A Wrinkle In Time", "nursinghome", "4", "1", "Nursing home for old celebrities. It has a red carpet!", "Marilyn", "TRUE", "FALSE", "FALSE", "0"));
			Rows.Add(new SceneListRow("GreenScreen", "Coming Soon This Summer 5: The Spinoff", "greenscreen", "1", "1", "Green Screen with \"action film\" images displayed on it", "Wisecrack", "TRUE", "TRUE", "FALSE", "4"));
			Rows.Add(new SceneListRow("Asia", "Kung Fu's Coming To Dinner", "asia", "0", "1", "Wuxia film location", "Chop", "FALSE", "TRUE", "FALSE", "2"));
			Rows.Add(new SceneListRow("Money", "The Fool of Wall Street", "money", "3", "1", "Money for nothing", "Fork", "TRUE", "FALSE", "TRUE", "6"));
			// OwnerStartsIntro is kept as raw text, so "RANDOM" is stored as it is, alongside
			// "TRUE" and "FALSE"; no boolean parse applies to it.
			Rows.Add(new SceneListRow("WhiteHouse", "The Oval Orifice", "whitehouse", "3", "1", "Outside of the White House", "Morningwood", "RANDOM", "TRUE", "TRUE", "-1"));
			Rows.Add(new SceneListRow("Cemetery", "Late Afternoon of The Dead", "cemetery", "3", "1", "Black and white cemetary in the style of old horrors", "Nosferateen", "RANDOM", "TRUE", "TRUE", "-1"));
			Rows.Add(new SceneListRow("Casino", "Casino Quarter Pounder", "casino", "3", "1", "Monte Carlo Casino. Fancy!", "Jane", "RANDOM", "TRUE", "TRUE", "-1"));
			Rows.Add(new SceneListRow("Gladiators", "Roast Your Enemies!", "gladiators", "3", "1", "Brutal barbarian fighting arena", "Groan", "RANDOM", "TRUE", "TRUE", "-1"));
			Rows.Add(new SceneListRow("Gym", "Rehearsal Room", "gym", "3", "1", "Casting", "Marilyn", "RANDOM", "TRUE", "TRUE", "-1"));
		}

		public static SceneList Instance
		{
			get
			{
				return NestedSceneList.instance;
			}
		}
		
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow genRow = null;
			try
			{
				// A number in range, such as "4", returns Asia. Unknown names, null and numbers
				// that are too large all end in the ArgumentException catch and give null.
				genRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch(ArgumentException)
			{
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return genRow;
		}

		public IGoogle2uRow GetGenRow(rowIds in_RowID)
		{
			IGoogle2uRow genRow = null;
			try
			{
				genRow = Rows[(int)in_RowID];
			}
			catch(KeyNotFoundException ex)
			{
				Debug.LogError(in_RowID + " not found: " + ex.Message);
			}
			return genRow;
		}

		public SceneListRow GetRow(rowIds in_RowID)
		{
			
			SceneListRow theRow = null;
			try
			{
				theRow = Rows[(int)in_RowID];
			}
			catch(KeyNotFoundException ex)
			{
				Debug.LogError(in_RowID+" not found: "+ex.Message);
			}
			return theRow;
		}

		public SceneListRow GetRow(string in_RowString)
		{
			
			SceneListRow theRow = null;
			try
			{
				theRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch(ArgumentException)
			{
				Debug.LogError(in_RowString+" is not a member of the rowIds enumeration.");
			}
			return theRow;
		}
		
		class NestedSceneList
		{
			static NestedSceneList()
			{
			}
			/// <summary>
			/// Created on the first read of Instance; the empty static constructor keeps it from
			/// being built earlier.
			/// </summary>
			internal static readonly SceneList instance = new SceneList();
		}

	}
}
