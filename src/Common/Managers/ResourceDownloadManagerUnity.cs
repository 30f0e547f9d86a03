using UnityEngine;

namespace Common.Managers
{
	/// <summary>
	/// ResourceDownloadManager on Unity: the config saved in persistentDataPath, else the one
	/// shipped in Resources.
	/// </summary>
	public class ResourceDownloadManagerUnity : ResourceDownloadManager
	{
		public ResourceDownloadManagerUnity()
			: base(ReadSavedConfig(Application.persistentDataPath) ?? Resources.Load<TextAsset>("config").text, Application.persistentDataPath)
		{
		}
	}
}
