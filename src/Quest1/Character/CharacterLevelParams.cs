/*
 * Holds a public string-keyed parameter dictionary, which is never assigned here and starts null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Quest1.Character {
	public class CharacterLevelParams : MonoBehaviour {
		
		public Dictionary< string, object> Parameters;
		// Use this for initialization
		void Start () {
			
		}
	}
}
