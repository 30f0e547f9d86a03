using UnityEngine;

namespace Quest1.Character
{
	/// <summary>
	/// The character's motion script.
	/// </summary>
	public class CharacterMotions : MonoBehaviour
	{
		/// <summary>
		/// Unlimited jumps are on: every tap jumps.
		/// </summary>
		public static bool UnlimJump;
	}
}
