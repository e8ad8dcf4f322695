/*
 * Looks up a default-language key in the Words table and returns the text stored for the device's
 * system language. Both loops scan from the last element backward. A miss returns the literal
 * "none", which callers test for.
 */
using UnityEngine;
using System;

public class Localization : MonoBehaviour
{
    public WordsS[] Words = new WordsS[4];
    private int Count;
    private int CountA;

	public string Translate(string Input)
	{
		Count = Words.Length - 1;

		while (Count > -1) {
			// A matching key with no entry for the current language does not stop the search, so
			// earlier entries with the same key are still tried.
			if (Input == Words[Count].DefaultLanguage) {
				CountA = Words[Count].LocalizationText.Length - 1;
				while(CountA > -1) {
					if(Application.systemLanguage == Words[Count].LocalizationText[CountA].Language){
						return Words[Count].LocalizationText[CountA].Text;
					}
					CountA--;
				}
			}
			Count--;
		}
		return "none";
	}

	[Serializable]
	public class WordsS
	{
		public string DefaultLanguage = string.Empty;
		public LocalizationS[] LocalizationText = new LocalizationS[4];
	}

	[Serializable]
	public class LocalizationS
	{
		public SystemLanguage Language;
		public string Text = string.Empty;
	}
}
