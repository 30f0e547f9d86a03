using UnityEngine;

namespace Quest1.Character
{
	/// <summary>
	/// Keeps its object at the character's local position plus the offset it had at its first frame
	/// after being bound.
	/// </summary>
	public class CharacterTransformBind : MonoBehaviour
	{
		public Transform characterContainer;
		public Transform character;

		private Transform boundCharacter;
		private Vector3 offset;

		void Update()
		{
			if (character == null)
			{
				return;
			}
			if (boundCharacter != character)
			{
				boundCharacter = character;
				offset = transform.localPosition - character.localPosition;
			}
			transform.localPosition = character.localPosition + offset;
		}
	}
}
