// Small replacement for the I2 Localization asset, written from the game's calls: a term's
// translation in the current language, and the Localize component that shows it on its Text.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace I2.Loc
{
	public static class ScriptLocalization
	{
		/// <summary>The current language's translations, term to text, which the game's language source fills.</summary>
		public static readonly Dictionary<string, string> Translations = new Dictionary<string, string>();

		/// <summary>The term's translation, or an empty string when there is none.</summary>
		public static string Get(string Term)
		{
			string translation;
			return Term != null && Translations.TryGetValue(Term, out translation) ? translation : string.Empty;
		}
	}

	public class Localize : MonoBehaviour
	{
		/// <summary>Shows the term's translation on the Text of this object; without one the text stays.</summary>
		public void SetTerm(string primary)
		{
			Text text = GetComponent<Text>();
			string translation = ScriptLocalization.Get(primary);
			if (text && translation.Length > 0) text.text = translation;
		}
	}
}
