/*
 * Picks a graphics quality level by counting the frames rendered in the first five seconds of the
 * scene. It saves that level to PlayerPrefs and loads MainScene. If a level was saved earlier,
 * Start applies it and leaves without measuring. While the test runs, a dot is added to the
 * loading text each second.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Quest1.Common
{
    public class QualityTestManager : MonoBehaviour
    {
        /// <summary>
        /// A total frame count over five seconds, not a per-second rate, so the thresholds below
        /// apply to the total.
        /// </summary>
        public int fps;
        public GameObject LoadingTextObject;
        private Text LoadingText;

        private int lastFpsBorder;

        private int i = 4;

        void Start()
        {
            LoadingText = LoadingTextObject.GetComponent<Text>();

            if (PlayerPrefs.HasKey("QualityLevel"))
            {
                int level = PlayerPrefs.GetInt("QualityLevel");
                QualitySettings.SetQualityLevel(level, true);
                Application.LoadLevel("MainScene");
            }
        }

        void Update()
        {
            // Truncating to whole seconds makes this branch run once per elapsed second.
            if ((int)(Time.timeSinceLevelLoad) > lastFpsBorder)
            {
                lastFpsBorder = (int)(Time.timeSinceLevelLoad);
                LoadingText.text = LoadingText.text + ".";
                --i;
            }

            // Example: an average of 45 frames per second gives about 225 frames, which is over
            // 200 but not over 250, so level 2 is chosen. The 250 threshold equals 50 frames per
            // second.
            if (Time.timeSinceLevelLoad < 5)
            {
                ++fps;
            }
            else
            {
                if (fps > 250)
                {
                    QualitySettings.SetQualityLevel(3, true);
                    SaveLevelAndExit(3);
                }
                else if (fps > 200)
                {
                    QualitySettings.SetQualityLevel(2, true);
                    SaveLevelAndExit(2);
                }
                else if (fps > 150)
                {
                    QualitySettings.SetQualityLevel(1, true);
                    SaveLevelAndExit(1);
                }
                else
                {
                    QualitySettings.SetQualityLevel(0, true);
                    SaveLevelAndExit(0);
                }
            }
        }

        /// <summary>
        /// Saving the level makes SplashScene and Start skip the test on later launches. The
        /// analytics event records the level together with the measured frame count.
        /// </summary>
        private void SaveLevelAndExit(int qLvl)
        {
            PlayerPrefs.SetInt("QualityLevel", qLvl);
            PlayerPrefs.Save();
            Application.LoadLevel("MainScene");

            Analitics.Provider.LogEvent("Подстройка качества", "QualityLevel=" + qLvl, "fps=" + fps, 0);
        }
    }
}
