using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Common.Managers
{
	/// <summary>
	/// One item of a config part: its id and its own values.
	/// </summary>
	public class ConfigItem
	{
		public string Id { get; internal set; }
		internal JObject values;

		/// <summary>
		/// The item's config value, or defaultValue where it has none.
		/// </summary>
		public T GetValue<T>(string key, T defaultValue)
		{
			JToken value;
			return values.TryGetValue(key, out value) ? value.ToObject<T>() : defaultValue;
		}
	}

	/// <summary>
	/// Keeps the items of one part of every config read, in config order.
	/// </summary>
	public abstract class ConfigItemsManager<T> where T : ConfigItem, new()
	{
		protected List<T> items = new List<T>();

		protected abstract string ConfigPart { get; }

		public void Init(ResourceDownloadManager manager)
		{
			manager.RegisterPart(ConfigPart, ReadItems);
		}

		private void ReadItems(JArray part)
		{
			var read = new List<T>();
			foreach (JObject item in part)
			{
				read.Add(new T { Id = (string)item["id"], values = item });
			}
			items = read;
		}
	}
}
