/*
 * Bobs a UI hint hand up and down between two anchored Y limits, rising at 90 units per second and
 * falling at 40. It hides itself when the "UnlimJumpUse" pref is 1 or when the static switch is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JetpackHintHand : MonoBehaviour 
{
	private RectTransform rTransform;
	private float _yPos;
	private bool _yPosUp = true;
	private float _maxPosDown = -160f;
	private float _maxPosUp = -120f;
	
	/// <summary>
	/// Static, so one call to JetpackHintHand_Off hides any active instance on its next Update.
	/// </summary>
	private static bool jetpackHintHand_Off = false;

	void Start () 
	{
		rTransform = gameObject.GetComponent <RectTransform>();
		_yPos = rTransform.anchoredPosition.y;

		int unlimInt = PlayerPrefs.HasKey ("UnlimJumpUse")? PlayerPrefs.GetInt ("UnlimJumpUse"): 0;
		if (unlimInt == 1)
		{
			gameObject.SetActive (false);
		}
	}

	public static void JetpackHintHand_Off()
	{
		jetpackHintHand_Off = true;
	}
	
	void Update () 
	{
		if (jetpackHintHand_Off)
		{
			gameObject.SetActive (false);
		}

		if (_yPosUp)
		{
			_yPos += Time.deltaTime * 90f;
		}
		if (!_yPosUp)
		{
			_yPos -= Time.deltaTime * 40f;
		}
		if (_yPos >= _maxPosUp)
		{
			_yPos = _maxPosUp;
			_yPosUp = false;
		}
		if (_yPos <= _maxPosDown)
		{
			_yPos = _maxPosDown;
			_yPosUp = true;
		}
		rTransform.anchoredPosition = new Vector2 (rTransform.anchoredPosition.x, _yPos);
	}
}
