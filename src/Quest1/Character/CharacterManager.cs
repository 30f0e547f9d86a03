using System.Collections.Generic;
using UnityEngine;
using Common.Managers;

namespace Quest1.Character
{
	/// <summary>
	/// The config's characters, which of them the player may play and the one chosen.
	/// </summary>
	public class CharacterManager : ConfigItemsManager<CharacterManager.CharacterData>
	{
		public class CharacterData : ConfigItem
		{
			public int Cost { get { return GetValue("cost", 0); } }

			/// <summary>
			/// Available from the start by the config, or unlocked and saved since.
			/// </summary>
			public bool IsAvailable
			{
				get { return GetValue("available", false) || PlayerPrefs.GetInt("CharacterAvailable_" + Id, 0) == 1; }
			}
		}

		protected override string ConfigPart { get { return "characters"; } }

		public List<CharacterData> GetAllCharactersData()
		{
			return items;
		}

		public bool IsCharacterAvailable(string id)
		{
			var character = items.Find(c => c.Id == id);
			return character != null && character.IsAvailable;
		}

		public void SetCharacterAvailable(string id)
		{
			PlayerPrefs.SetInt("CharacterAvailable_" + id, 1);
			PlayerPrefs.Save();
		}

		public string GetCurrentCharacterID()
		{
			return PlayerPrefs.HasKey("CurrentCharacterID") ? PlayerPrefs.GetString("CurrentCharacterID") : null;
		}

		public void SetCurrentCharacterID(string id)
		{
			PlayerPrefs.SetString("CurrentCharacterID", id);
			PlayerPrefs.Save();
		}
	}
}
