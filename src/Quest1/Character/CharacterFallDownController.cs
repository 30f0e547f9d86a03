/*
 * Checks the character's height every frame. The first time it drops below FallDownY, it clears
 * unlimited jumps, shows the fall message and raises the fall-down event. It then logs analytics
 * with the level ID and the character's local x and z, truncated to ints.
 */
using UnityEngine;

namespace Quest1.Character {
	public class CharacterFallDownController : MonoBehaviour {

        public static float FallDownY = -4f;

		bool firstFallDown = true;
		
		public void Update() {
			
			// After the first fall, Update returns at once, so the message, event and analytics
			// fire only once per component.
			if (!firstFallDown) return;
			
			if (gameObject.transform.position.y < FallDownY) {

                CharacterMotions.UnlimJump = false;

                CommonEvents.OnShowMessage( Quest1.GUI.MessageDictionary.GetMessage( Quest1.GUI.MessageType.CharacterFallDown));
				CommonEvents.OnCharacterFallDown();
				firstFallDown = false;
				
				Analitics.Provider.LogEvent("Игровые события", "Падение на уровнях", string.Format("Уровень {0}", ResourceManagerBehaviour.levelManager.GetCurrentLevelID()), 0);

                string msg = string.Format("Уровень {0} смещение:. {1}:{2}", ResourceManagerBehaviour.levelManager.GetCurrentLevelID(), (int)gameObject.transform.localPosition.x, (int)gameObject.transform.localPosition.z);

                Analitics.Provider.LogEvent("Игровые события", "Где падают на уровне", msg, 0);

                Debug.Log(msg);

			}
		}
	}
}
