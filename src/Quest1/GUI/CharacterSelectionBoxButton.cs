/*
 * Plays an idle animation at a random speed for each button and gives tap feedback on press and
 * release. A click release selects the character and loads the chapter scene, but only when that
 * character is available.
 */
using UnityEngine;
using Quest1.GUI;
using System;

namespace Quest1.GUI
{
	public class CharacterSelectionBoxButton : MonoBehaviour
	{
		
		public string CharacterID;
		
		protected Animator animator;
		protected float animationSpeed;
		
		void Start ()
		{
			animator = gameObject.GetComponent<Animator>();
			// Speed ranges from 0.35 to about 0.68 (99/300 = 0.33), so the buttons do not animate
			// in step.
			animationSpeed = 0.35f + UnityEngine.Random.Range(0, 100)/300.0f;
			animator.speed = animationSpeed;
		}
		
		void OnMouseDown ()
		{
			if(animator != null)
			{
				animator.speed = 3;
				animator.SetTrigger("Tap");
			}
			
		}
		
        void OnMouseUp()
		{
			if(animator != null)
			{
				animator.SetTrigger("Up");
			}
			animator.speed = animationSpeed;
		}

        void OnMouseUpAsButton()
        {
            if (ResourceManagerBehaviour.characterManager.IsCharacterAvailable(CharacterID) == false)
            {
                return;
            }
            ResourceManagerBehaviour.characterManager.SetCurrentCharacterID(CharacterID);


            Application.LoadLevel("ChapterSelectScene");
        }
	}
}
