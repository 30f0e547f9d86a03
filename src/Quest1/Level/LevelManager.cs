using UnityEngine;
using Common.Managers;

namespace Quest1.Level
{
	/// <summary>
	/// The config's levels and the stars the player has won on them.
	/// </summary>
	public class LevelManager : ConfigItemsManager<ConfigItem>
	{
		protected override string ConfigPart { get { return "levels"; } }

		public int CoinsOverallCount { get; private set; }

		/// <summary>
		/// Sums the stars saved for each level as "LevelCoins_&lt;id&gt;".
		/// </summary>
		public void CalculateCoinsOverallCount()
		{
			int count = 0;
			foreach (var level in items)
			{
				count += PlayerPrefs.GetInt("LevelCoins_" + level.Id, 0);
			}
			CoinsOverallCount = count;
		}

		/// <summary>
		/// The level the level select saved as "CurrentLevelID", or null.
		/// </summary>
		public string GetCurrentLevelID()
		{
			return PlayerPrefs.HasKey("CurrentLevelID") ? PlayerPrefs.GetString("CurrentLevelID") : null;
		}
	}
}
