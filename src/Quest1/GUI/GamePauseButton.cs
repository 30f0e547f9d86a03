/*
 * Toggles pause by setting timeScale to 0, swapping the button to a white play sprite and showing
 * the reload and home buttons. The next click restores all of these and the earlier time scale,
 * and each change is announced through CommonEvents.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Quest1.GUI
{
	public class GamePauseButton : MonoBehaviour 
	{
		public GameObject ReloadButon;
		public GameObject HomeButon;

		public Sprite PlayButtonSprite;

		private Sprite PauseButtonSprite;
		private Color pauseColor;
		private Image image;

		private bool isPaused;
		private float timeScale = 1.0f;
		
		void Start () 
		{
			image = GetComponent<Image> ();
			PauseButtonSprite = image.sprite;
			pauseColor = image.color;
		}

		public void OnClick() 
		{
			isPaused = !isPaused;
			if (isPaused) {
				// Saves the current scale so that resuming restores it instead of forcing 1.
				timeScale = Time.timeScale;
				Time.timeScale = 0f;

				image.color = Color.white;
				image.sprite = PlayButtonSprite;	

				ReloadButon.SetActive (true);
				HomeButon.SetActive (true);
			} 
			else {
				Time.timeScale = timeScale;

				image.color = pauseColor;
				image.sprite = PauseButtonSprite;

				ReloadButon.SetActive (false);
				HomeButon.SetActive (false);
			}
			CommonEvents.OnPauseEvent (isPaused);
		}
	}
}
