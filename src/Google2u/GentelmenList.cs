/*
 * Holds a fixed, in-code table of ten character rows and serves it through one lazily created
 * shared instance. The private constructor fills Rows in the same order as the rowIds enumeration.
 * Every lookup turns an id into a list position by casting the enum to int, so the enum order, the
 * rowNames order and the order of the Add calls must stay aligned. Callers reach the table through
 * Instance, then fetch a row by enum value or by name string, typed either as GentelmenListRow or
 * as IGoogle2uRow. A string that names no member is logged through Unity's Debug.LogError and
 * yields null instead of an exception.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
	public sealed class GentelmenList : IGoogle2uDB
	{
		/// <summary>
		/// Each member's implicit value is its row's index in Rows: Potter is 0 and Groan is 9.
		/// Adding or reordering members without moving the matching Add call makes lookups return
		/// the wrong row.
		/// </summary>
		public enum rowIds
		{
			Potter,
			Wizard,
			Wisecrack,
			Chop,
			Marilyn,
			Fork,
			Nosferateen,
			Jane,
			Morningwood,
			Groan
		}

		/// <summary>
		/// Mirrors rowIds, so rowNames[i] names the row stored at Rows[i].
		/// </summary>
		public string[] rowNames = new string[]{"Potter", "Wizard", "Wisecrack", "Chop", "Marilyn", "Fork", "Nosferateen", "Jane", "Morningwood", "Groan"};
		/// <summary>
		/// Public and mutable. Lookups index this list directly, so inserting or removing an entry
		/// shifts every later id onto a different row.
		/// </summary>
		public List<GentelmenListRow> Rows = new List<GentelmenListRow>();
		/// <summary>
		/// Private, so the only instance comes from NestedGentelmenList. Each Add passes the row's
		/// id string first, then its columns as text. GentelmenListRow parses the numeric and
		/// boolean columns and logs any that fail.
		/// </summary>
		private  GentelmenList()
		{
			// Example of the parsing: "0" and "200" become the float offsets 0 and 200, "TRUE"
			// sets _Male to true, and "POTTER" becomes a one-item vulnerability list. The Hidden
			// text "FALSE\n" still parses to false, because bool.TryParse ignores surrounding
			// whitespace.
			Rows.Add(new GentelmenListRow("Potter", "Dirty Potter", "potter2k_sprite", "0", "200", "Potter", "2k", "0", "0", "TRUE", "POTTER", "Don't you question my manliness, punk!", "Masculinity", "So tough that barbed wire has a tattoo of him wrapped around its arm, Dirty Potter is a legend of the Old West. Orphaned as a baby and raised in the desert by a swarm of ticked off rattlesnakes, he developed a venomous temper and a full beard by age 11. On the run for grand theft horse, he came upon Hogfart’s Dude Ranch, where under the tutelage of a diverse faculty of wizard cowboys he discovered the origins of his magical blood, and mastered the arts of potions, spells, and scarf accessorizing. Now, he rules the west with a fistful of wand.", "FALSE", "FALSE\n", "0", "-1"));
			Rows.Add(new GentelmenListRow("Wizard", "The Greasy Wizard", "wizard2k_sprite", "0", "200", "Wizard", "2k", "0", "0", "TRUE", "WIZARD", "Whatever you heard, I'm innocent!", "Law problems", "Charged with aggravated public indecency after exposing a number of innocent hobbits and dwarves to \"a world of magical splendor\" hidden beneath his overcoat, the Greasy Wizard was slapped with a restraining order and banned from Middle Earth. He relocated to Ft. Lauderdale, Florida, where he now sells illegal fireworks out of his windowless custom van. From the computer in his mother's basement, he runs an online support group for exhibitionist wizards and is learning to live by the mantra, \"You Shall Not Flash.\"", "FALSE", "FALSE", "0", "-1"));
			Rows.Add(new GentelmenListRow("Wisecrack", "Wisecrack", "wisecrack2k_sprite", "0", "200", "Wisecrack", "2k", "0", "0", "TRUE", "WISECRACK", "I'm 100% one-of-a-kind!", "Originality", "Greetings Thumbalinas! Straight from a Hollywood focus group, and lazily pieced together from the over-saturated superzeroes you've already seen, it is Moi! Like a Frankenstein’s monster of bite-sized nostalgia, not a single inch of me (well maybe 2 or 3, dumb emoji) contains an original thought--all so the suits in their ivory limos can grab the most amount of cash from your grubby little marinara-stained hands! \r\nI will avenge nada. I will subscribe to not a single league of justice. Wisecrack’s in the building to speak in third person, dish out the snark bites and shatter the fourth wall like that big pitcher of red drink from the '80s who shall not be named for legal reasons. Snoochies!", "TRUE", "FALSE", "3", "-1"));
			Rows.Add(new GentelmenListRow("Chop", "Chop Sue E.", "chop2k_sprite", "0", "200", "Chan", "2k", "0", "0", "FALSE", "CHOP", "I do all my own stunts.", "Toughness", "Raised in a Buddhist monastery deep in the hills of the Henan Province, Chan Lee achieved enlightenment by age three. But after discovering an old VHS copy of Rush Hour 2 hidden in the trunk of a glowing cherry blossom tree, she decided she was way more into kicking and punching stuff and set sail for Hollywood to become the next great martial actress. Known for her toughness and insistence on doing her own stunts, it's rumored that she once executed an entire hour long fight sequence perfectly in one take despite having two broken femurs and a dislocated spinal cord.", "TRUE", "FALSE", "1", "-1"));
			Rows.Add(new GentelmenListRow("Marilyn", "Marilyn Nomore", "marilyn2k_sprite", "0", "200", "Marilyn", "2k", "0", "0", "FALSE", "MARILYN", "I'm a timeless classic, Darling.", "Age and beauty", "In regards to young Hollywood beauty, they say it’s better to burn out than fade away-- or in this case decompose into a pile of leathery skin flaps. Marilyn is one of the few classic Hollywood starlets that didn’t leave us too soon-- but rather chose to hang around way past her welcome. After suffering chemical poisoning and brain damage from hundreds of off-brand botox injections, Marilyn lost touch with reality and now permanently resides in the mental state of her young, beautiful self. Demanding the same lavish star treatment of her glory days, she recently forced employees at Dimming Star, her Beverly Hills nursing home, to fashion a red carpet area near the tapioca cart where she likes to graze.", "FALSE", "FALSE", "0", "-1"));
			Rows.Add(new GentelmenListRow("Fork", "F. Parker, CFO", "fork2k_sprite", "0", "200", "Fork", "2k", "0", "0", "TRUE", "FORK", "If you have to ask, you can't afford it.", "Wealth", "After a career of “completely pwning” the world video game industry, ruthless, money loving executive Fork Parker set his sights on Hollywood to snatch up all the movie industry’s cash and dominate the 'pansy liberal elites’. He acquired developer team BeldaRel and after finding a legal loophole in the Geneva Convention, had them imprisoned in an unlit underground bunker where they’re forced to work tirelessly creating video games until profits allowed him to “boogeyboard in the pool on deck of the yacht parked inside my tank.”", "FALSE", "TRUE", "5", "-1"));
			Rows.Add(new GentelmenListRow("Nosferateen", "Nosferateen", "nosferateen2k_sprite", "0", "200", "Nosferateen", "2k", "0", "0", "TRUE", "NOSFERATEEN", "This is an emotional time in my life.", "Emotions", "The original teenage vampire with none of the hair or good looks, but all of the whiny, pre-pubescent angst, Nosferateen was the blood hungry heartthrob of his time. At the peak of his hormonally-fueled fan hysteria, he graced the cover of Whippersnapper, the #1 teen magazine of the '20s, for 13 straight months. His high profile off-screen romance with teen queen co-star Kirsty Pouts ended when she suddenly announced she had become a lesbian and was now dating that year’s hottest celebrity, Babe Ruth--who she had mistakenly assumed was a woman.", "TRUE", "TRUE", "-1", "-1"));
			Rows.Add(new GentelmenListRow("Jane", "Jane Blunt", "jane2k_sprite", "0", "200", "Jane", "2k", "0", "0", "FALSE", "JANE", "God save the Queen.", "Her majesty", "Trained in the arts of lethal combat, suaveness and cocktail shaking by an elite team of top secret British womanizers, Jane Blunt became one of the most dangerous and  lascivious spies to ever strut the halls of Britain’s MI6. She's never met a man she couldn't destroy, especially in up close physical situations-- while deep under cover.", "TRUE", "TRUE", "-1", "-1"));
			Rows.Add(new GentelmenListRow("Morningwood", "Senator Frank Morningwood", "morningwood2k_sprite", "0", "200", "Morningwood", "2k", "0", "0", "TRUE", "MORNINGWOOD", "Respect the presidency.", "Trump references", "Senator Morningwood has been in politics since the Reagan administration and knows Washington like the back of his pock-marked hand. This man would backstab his own grandmother for a few extra seconds of airtime, and did. Literally. I mean, she lived, but he stabbed his 90 year old grandmother. Despite being born and raised in New Jersey, Morningwood had adopted an unplaceable southern accent and narrates his inner thoughts to an imaginary camera to confuse his political opponents. He has a reputation for being thin-skinned and vindictive and doesn't take criticism well, especially on Twitter-- his preferred trolling medium.", "TRUE", "TRUE", "-1", "-1"));
			Rows.Add(new GentelmenListRow("Groan", "Groan The Destroyinator", "groan2k_sprite", "0", "200", "Groan", "2k", "0", "0", "TRUE", "GROAN", "My technology needs no upgrades.", "Intellect", "An Austrian accented cybernetic organism sent from the future to kill a punk kid from the '80s, but mistakenly sent back 1500 years too far to Barbarian times, Groan The Destroyinator is just as confused as you are. His parts are rusting, his circuitry is outdated and is operating system is obsolete-- basically, he's a big muscly dummy. Lucky for him, he doesn't have to do much more than periodically flex his pecs and deliver quotable one-liners-- which he always crushes.", "TRUE", "TRUE", "-1", "-1"));
		}

		/// <summary>
		/// The first read touches NestedGentelmenList, which builds the table; every later read
		/// returns that same object.
		/// </summary>
		public static GentelmenList Instance
		{
			get
			{
				return NestedGentelmenList.instance;
			}
		}
		
		/// <summary>
		/// Looks up by the enum member's name. Enum.Parse is case-sensitive here, so "potter" fails
		/// while "Potter" returns row 0. A numeric string such as "3" also parses and returns the
		/// row at index 3 (Chop). Null, empty or unknown names raise ArgumentException or a
		/// subclass; the error is logged and null is returned.
		/// </summary>
		public IGoogle2uRow GetGenRow(string in_RowString)
		{
			IGoogle2uRow genRow = null;
			try
			{
				genRow = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
			}
			catch(ArgumentException)
			{
				Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
			}
			return genRow;
		}

		/// <summary>
		/// Casts the enum straight to a list position, so rowIds.Wisecrack returns Rows[2]. The
		/// result is the same object GetRow returns, typed as the interface.
		/// </summary>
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

		/// <summary>
		/// Returns the shared row object itself, so a caller's changes to its public fields are
		/// seen by every later lookup.
		/// </summary>
		public GentelmenListRow GetRow(rowIds in_RowID)
		{
			
			GentelmenListRow theRow = null;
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

		/// <summary>
		/// Parses the string the same way as GetGenRow(string). ArgumentOutOfRangeException derives
		/// from ArgumentException, so a numeric string past the end, such as "20", is also caught
		/// here, logged as not a member, and gives null.
		/// </summary>
		public GentelmenListRow GetRow(string in_RowString)
		{
			
			GentelmenListRow theRow = null;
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
		
		/// <summary>
		/// Holds the single instance. The explicit static constructor, though empty, stops the
		/// runtime from initializing the type early, so the table is built on the first read of
		/// Instance. Type initialization runs only once, even with concurrent callers.
		/// </summary>
		class NestedGentelmenList
		{
			static NestedGentelmenList()
			{
			}
			internal static readonly GentelmenList instance = new GentelmenList();
		}

	}
}
