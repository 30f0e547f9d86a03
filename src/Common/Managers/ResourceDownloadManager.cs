using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Common.Managers
{
	/// <summary>
	/// The game config: the one in use, and a newer one downloaded in the background from
	/// "&lt;url&gt;config.json". Each config read is handed, part by part, to the managers that
	/// registered for it.
	/// </summary>
	public class ResourceDownloadManager
	{
		public const string ConfigFileName = "config.json";

		private readonly Dictionary<string, Action<JArray>> partReaders = new Dictionary<string, Action<JArray>>();
		private readonly string dataPath;
		private string configToRead;
		private Task<string> download;

		public ImageDownloader ImageDownloader { get; private set; }

		public ResourceDownloadManager(string configInUse, string dataPath)
		{
			this.dataPath = dataPath;
			configToRead = configInUse;
			string url = (string)JObject.Parse(configInUse)["url"];
			ImageDownloader = new ImageDownloader(url, Path.Combine(dataPath, "images"));
			download = Task.Run(() => new WebClient().DownloadString(new Uri(url + ConfigFileName)));
		}

		/// <summary>
		/// The config saved from the last download, or null when there is none.
		/// </summary>
		public static string ReadSavedConfig(string dataPath)
		{
			string path = Path.Combine(dataPath, ConfigFileName);
			return File.Exists(path) ? File.ReadAllText(path) : null;
		}

		public void RegisterPart(string part, Action<JArray> reader)
		{
			partReaders[part] = reader;
		}

		/// <summary>
		/// Reads the config waiting to be read, if any: at the first call the one in use, later a
		/// finished download, which is saved. A failed download calls onError once.
		/// </summary>
		public void ReadNewConfigIfDownloaded(Action<ResourceDownloadManager> onNewConfig, Action<string> onError)
		{
			string config = configToRead;
			configToRead = null;
			if (config == null && download != null && download.IsCompleted)
			{
				var finished = download;
				download = null;
				if (finished.IsFaulted)
				{
					if (onError != null) onError(finished.Exception.GetBaseException().Message);
					return;
				}
				config = finished.Result;
				Directory.CreateDirectory(dataPath);
				File.WriteAllText(Path.Combine(dataPath, ConfigFileName), config);
			}
			if (config == null) return;

			var json = JObject.Parse(config);
			foreach (var reader in partReaders)
			{
				var part = json[reader.Key] as JArray;
				if (part != null) reader.Value(part);
			}
			foreach (var image in json.SelectTokens("$.*[*].image"))
			{
				ImageDownloader.Queue((string)image);
			}
			if (onNewConfig != null) onNewConfig(this);
		}
	}
}
