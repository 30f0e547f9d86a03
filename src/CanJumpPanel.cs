/*
 * Shows or hides a jump indicator image: a jump energy pickup shows it and a jump hides it. While
 * CharacterMotions.UnlimJump is set, Start switches it to the unlimited sprite with a pulse, and
 * jumps leave it visible.
 */
using UnityEngine;
using UnityEngine.UI;
using Common.Utils;
using Quest1.Character;

public class CanJumpPanel : MonoBehaviour {

    Image image;
    public Sprite UnlimJumpSprite;

    // Use this for initialization
    void Start () {
        image = GetComponent<Image>();

        // These are static events, so OnDestroy removes both handlers to stop calls into a
        // destroyed panel.
        CommonEvents.Jump += JumpHandler;
        CommonEvents.GetJumpEnergy += JumpEnergyHandler;

        if (CharacterMotions.UnlimJump)
        {
            image.sprite = UnlimJumpSprite;
            image.enabled = true;
            gameObject.GetComponent<ButtonPulse>().enabled = true;
        }

    }

    void OnDestroy() {
        CommonEvents.Jump -= JumpHandler;
        CommonEvents.GetJumpEnergy -= JumpEnergyHandler;
    }


    void JumpEnergyHandler(int e)
    {
        image.enabled = true;
    }

    void JumpHandler()
    {
        // With unlimited jumps the indicator stays visible after each jump.
        if (CharacterMotions.UnlimJump)
        {
            return;
        }

        image.enabled = false;
    }
}
