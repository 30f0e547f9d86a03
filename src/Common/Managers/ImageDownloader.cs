using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Common.Managers
{
	/// <summary>
	/// Downloads the images the config names from "&lt;url&gt;images/" into a folder, in the
	/// background.
	/// </summary>
	public class ImageDownloader
	{
		private readonly string url;
		private readonly string folder;
		private readonly HashSet<string> queue = new HashSet<string>();

		public ImageDownloader(string url, string folder)
		{
			this.url = url;
			this.folder = folder;
		}

		/// <summary>
		/// Queues the file once, unless it is in the folder already.
		/// </summary>
		public void Queue(string name)
		{
			lock (queue)
			{
				if (!File.Exists(Path.Combine(folder, name))) queue.Add(name);
			}
		}

		/// <summary>
		/// The files queued and not yet saved.
		/// </summary>
		public int GetFilesToDownloadCount()
		{
			lock (queue)
			{
				return queue.Count;
			}
		}

		/// <summary>
		/// Each saved file leaves the queue; one that fails stays for the next start.
		/// </summary>
		public void StartDownload()
		{
			string[] names;
			lock (queue)
			{
				names = new string[queue.Count];
				queue.CopyTo(names);
			}
			Task.Run(() =>
			{
				Directory.CreateDirectory(folder);
				foreach (var name in names)
				{
					try
					{
						new WebClient().DownloadFile(new Uri(url + "images/" + name), Path.Combine(folder, name));
						lock (queue) queue.Remove(name);
					}
					catch (WebException)
					{
					}
				}
			});
		}
	}
}
