/*
 * Looks up the game's fixed messages by type and device language. The table is built on the first
 * GetMessage call. After that, each call picks the entry for Application.systemLanguage and falls
 * back to English.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Quest1.GUI
{
	/// <summary>
	/// Each value needs an entry in InitializeDictionary, or GetMessage throws KeyNotFoundException
	/// for it.
	/// </summary>
	public enum MessageType
	{
		CharacterFallDown,
		GetJumpEnergy,
		GetKey
	}

	/// <summary>
	/// The game's messages in the player's language, English where that language has no entry.
	/// </summary>
	public static class MessageDictionary
	{
		/// <summary>
		/// Stays null until the first GetMessage call fills it.
		/// </summary>
		private static Dictionary<MessageType, Dictionary<SystemLanguage, string>> dictionary = null;

		public static SystemLanguage GetApplicationSystemLanguage()
		{
			return Application.systemLanguage;
		}

		public static string GetMessage(MessageType type)
		{
			InitializeDictionary();
			var langDict = dictionary[type];
			var systemLang = GetApplicationSystemLanguage();
			// For example, with Spanish set, GetJumpEnergy has no Spanish entry, so the English
			// "You got a jump!" is returned.
			return langDict.ContainsKey(systemLang) ? langDict[systemLang] : langDict[SystemLanguage.English];
		}

		private static void InitializeDictionary()
		{
			// Built only once; later calls reuse the same table.
			if (dictionary != null) return;

			dictionary = new Dictionary<MessageType, Dictionary<SystemLanguage, string>>();

			var langDict = new Dictionary<SystemLanguage, string>();
			// Every message type needs an English entry, because GetMessage falls back to it
			// without any further check.
			langDict.Add(SystemLanguage.English, "You fell down!"); //en
			langDict.Add(SystemLanguage.Russian, "Вы упали!"); //ru
			langDict.Add(SystemLanguage.German, "Du bist gefallen!");
			langDict.Add(SystemLanguage.French, "Vous êtes tombé!");
			langDict.Add(SystemLanguage.Italian, "Sei caduto!");
			dictionary.Add(MessageType.CharacterFallDown, langDict);

			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "You got a jump!"); //en
			langDict.Add(SystemLanguage.Russian, "Вы получили прыжок!"); //ru
			langDict.Add(SystemLanguage.German, "Du hast einen Sprung!");
			langDict.Add(SystemLanguage.French, "Vous avez un saut!");
			langDict.Add(SystemLanguage.Italian, "Hai un salto!");
			dictionary.Add(MessageType.GetJumpEnergy, langDict);

			langDict = new Dictionary<SystemLanguage, string>();
			langDict.Add(SystemLanguage.English, "You found the key!"); //en
			langDict.Add(SystemLanguage.Russian, "Вы нашли ключ!"); //ru
			langDict.Add(SystemLanguage.German, "Du hast den Schlüssel gefunden!");
			langDict.Add(SystemLanguage.French, "Vous avez trouvé la clé!");
			langDict.Add(SystemLanguage.Italian, "Hai trovato la chiave!");
			dictionary.Add(MessageType.GetKey, langDict);
		}
	}
}
