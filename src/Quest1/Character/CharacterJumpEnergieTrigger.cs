/*
 * Turns game taps into jumps when the character has a stored jump or unlimited jumps. Entering a
 * trigger tagged JumpEnergy1 stores one jump.
 */
using UnityEngine;

namespace Quest1.Character {
	public class CharacterJumpEnergieTrigger : MonoBehaviour {
		
		/// <summary>
		/// Static, so it is shared by every instance of this component.
		/// </summary>
		public static bool HasJump;
		
		// Use this for initialization
		void Start () {
			CommonEvents.GameTap += JumpHandler;
		}

		void OnDestroy() {
			CommonEvents.GameTap -= JumpHandler;
		}
		
		void JumpHandler() {
            if (HasJump || CharacterMotions.UnlimJump)
			{
				CommonEvents.OnJump();
				HasJump = false;
			}
		}
		
		void OnTriggerEnter( Collider otherObj) {
			if ( otherObj.gameObject.CompareTag("JumpEnergy1")) {

                // While a jump is stored, further pickups raise no event or message.
                if (HasJump) return;
                CommonEvents.OnGetJumpEnergy( 1);
                CommonEvents.OnShowMessage( GUI.MessageDictionary.GetMessage( GUI.MessageType.GetJumpEnergy));
                HasJump = true;
			}			
		}
	}
}
