using UnityEngine;
using UnityEngine.UI;
using Common.Utils;

/// <summary>
/// Steps the image down one charge sprite every batteryTime seconds since level load.
/// </summary>
public class Battery : MonoBehaviour {
	
	Image image;

	/// <summary>
	/// Full to empty takes 4 * 12 = 48 seconds.
	/// </summary>
	static float batteryTime = 12f;
	
	Sprite Charge4;
	public Sprite Charge3;
	public Sprite Charge2;
	public Sprite Charge1;
	public Sprite Charge0;

	bool emptyShown = false;

	// Use this for initialization
	void Start () {
		image = GetComponent<Image>( );
		Charge4 = image.sprite;
	}	
	
	// Update is called once per frame
	void Update () {
		// At 30 s this gives 4 - 2 = 2. After 60 s the value is negative, so no case matches and
		// Charge0 stays shown.
		int charge = 4 - (int) Mathf.Floor( Time.timeSinceLevelLoad / batteryTime);
		
		switch( charge ) {
			case 4:
				image.sprite = Charge4;
				break;
			case 3:
				image.sprite = Charge3;
				break;
			case 2:
				image.sprite = Charge2;
				break;
			case 1:
				image.sprite = Charge1;
				break;
			case 0:
				image.sprite = Charge0;
				// Runs every frame while charge is 0; the message is raised on the first one only.
				if (!emptyShown) {
					CommonEvents.OnShowMessage( "Батарейка села...");
					emptyShown = true;
				}
				break;
		}
	}
}
