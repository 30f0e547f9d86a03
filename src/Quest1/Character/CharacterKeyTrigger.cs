/*
 * Handles entering a trigger tagged Key. It spawns the key prefab under the name
 * KeyOnCharacterName next to the character and binds it through CharacterTransformBind. It then
 * sets HasKey, raises the key event with its message, and deactivates the touched key object.
 */
using UnityEngine;

namespace Quest1.Character {
	public class CharacterKeyTrigger : MonoBehaviour {
		
		public bool HasKey;
		
		public static string KeyOnCharacterName = "key_head";

        void OnTriggerEnter(Collider otherObj)
        {
            Debug.Log(string.Format("OnTriggerEnter {0} with {1}", gameObject.name, otherObj.gameObject.name));

            if (otherObj.gameObject.CompareTag("Key"))
            {

                GameObject go = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/Characters/KeyGoldOnCharacter"));
                if (go != null)
                {
                    go.name = KeyOnCharacterName;
                    // The prefab shares the character's parent, and adding (0, 1, 0) to the
                    // character's local position puts it one unit above the character in that
                    // space.
                    go.transform.parent = gameObject.transform.parent;
                    go.transform.localPosition = gameObject.transform.localPosition + new Vector3(0, 1f, 0);


                    CharacterTransformBind bind = go.GetComponent<CharacterTransformBind>();
                    // The bind fields are set only when the prefab carries a
                    // CharacterTransformBind.
                    if ((bool)bind)
                    {
                        bind.characterContainer = gameObject.transform.parent;
                        bind.character = gameObject.transform;
                    }
                }

                this.HasKey = true;
                CommonEvents.OnGetKey();
                CommonEvents.OnShowMessage( GUI.MessageDictionary.GetMessage( GUI.MessageType.GetKey));
            }

            if (otherObj.gameObject.CompareTag("Key"))
            {                
                // A deactivated key gets no more trigger calls, so it cannot be collected twice.
                otherObj.gameObject.SetActive(false);
            }
		}
	}
}
