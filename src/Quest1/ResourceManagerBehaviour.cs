/*
 * Keeps one persistent instance that creates the shared download manager and passes it to the
 * static location, level, character and chapter managers. Other code reaches these managers
 * through the static fields, for example PurchaseManager through characterManager. Update checks
 * each frame for newly downloaded configuration and starts image downloads when the new config
 * lists files to fetch.
 */
using UnityEngine;
using Quest1.Character;
using Quest1.Level;
using Common.Managers;
using Quest1.Location;

namespace Quest1
{
    public class ResourceManagerBehaviour : MonoBehaviour {
        public static ResourceManagerBehaviour instance;

        /// <summary>
        /// Static initializers create the managers when the type is first used, so they exist
        /// before Awake calls Init on them.
        /// </summary>
        public static Quest1.Location.LocationManager locationManager = new Quest1.Location.LocationManager();
        public static Quest1.Level.LevelManager levelManager = new Quest1.Level.LevelManager();
        public static Quest1.Level.ChapterManager chapterManager = new Quest1.Level.ChapterManager();
        public static Quest1.Character.CharacterManager characterManager = new Quest1.Character.CharacterManager();
        public static ResourceDownloadManagerUnity resourceDownloadManagerUnity;

        private void Awake()
        {
            // A copy created when a scene is loaded again destroys itself, and the first instance
            // survives scene changes through DontDestroyOnLoad.
            if(instance != null && instance != this)
            {
                Destroy(this.gameObject);
                return;
            }
            instance = this;
            DontDestroyOnLoad(this.gameObject);

            Debug.Log("Initialize ResourceManagerBehaviour");
            resourceDownloadManagerUnity = new ResourceDownloadManagerUnity();
            locationManager.Init(resourceDownloadManagerUnity);
            levelManager.Init(resourceDownloadManagerUnity);
            characterManager.Init(resourceDownloadManagerUnity);
            chapterManager.Init(resourceDownloadManagerUnity);

            // Every manager is initialized before this first config read. It passes null
            // callbacks, so this read starts no image download.
            resourceDownloadManagerUnity.ReadNewConfigIfDownloaded(null, null);
            levelManager.CalculateCoinsOverallCount();
            // Falls back to character "1" when no current character is stored.
            if (characterManager.GetCurrentCharacterID() == null)
            {
                characterManager.SetCurrentCharacterID("1");
            }
        }

        /// <summary>
        /// Callback for Update's config check; it starts the image downloader only when the new
        /// config leaves files to download.
        /// </summary>
        public void OnAnyNewConfig(ResourceDownloadManager manager)
        {
            if (resourceDownloadManagerUnity.ImageDownloader.GetFilesToDownloadCount() > 0)
            {
                Debug.Log(string.Format("start download {0} images", resourceDownloadManagerUnity.ImageDownloader.GetFilesToDownloadCount()));
                resourceDownloadManagerUnity.ImageDownloader.StartDownload();
            }
        }

        public void Update()
        {
            resourceDownloadManagerUnity.ReadNewConfigIfDownloaded(OnAnyNewConfig, null);
        }
    }

}
