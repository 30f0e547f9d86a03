/*
 * Plays level sounds in response to CommonEvents. Start applies the saved sound setting, loads
 * each clip once into static fields, and subscribes the handlers that OnDestroy removes. RunSource
 * carries the run clip: the first swipe starts it, and a fall, a pause or a teleport stops it.
 * SoundSource plays every other sound as a one-shot at a fixed volume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource SoundSource;
	public AudioSource RunSource;
	
	/// <summary>
	/// Static, so clips loaded in one level stay set for later ones, and the null checks in Start
	/// skip reloading them.
	/// </summary>
	static AudioClip runClip;
	static AudioClip jumpClip;
	static AudioClip energyClip;
	static AudioClip coinClip;
	static AudioClip keyClip;
	static AudioClip blasterClip;
	static AudioClip teleportClip;
	static AudioClip unlockClip;
	static AudioClip sawtriggerClip;
	static AudioClip loseClip;
	static AudioClip woodBreak1Clip;
	static AudioClip woodBreak2Clip;
	static AudioClip woodBreak3Clip;
	static AudioClip levelWinClip;

    /// <summary>
    /// firstSwipe stays true until running starts, while fallDowned and levelComplited mark the
    /// ends that forbid resuming the run sound after a pause.
    /// </summary>
    bool firstSwipe = true;

    bool fallDowned = false;
	bool levelComplited = false;
	// Use this for initialization

	void Start () {

        BackgroundMusicManager.NewLevelLoaded();

        // SOUND OFF/ON //
        int soundOn = PlayerPrefs.HasKey("SoundOn") ? PlayerPrefs.GetInt("SoundOn") : 1;
        // A missing SoundOn key counts as on, and any stored value but 1 mutes both sources
        // through volume 0 rather than disabling them.
        RunSource.volume = soundOn == 1 ? 1 : 0;
        SoundSource.volume = soundOn == 1 ? 1 : 0;
        // END OF //

        if (runClip == null) {
			runClip = Resources.Load<AudioClip> ("Sound/run");
		}

		RunSource.clip = runClip;

		if (jumpClip == null) {
			jumpClip = Resources.Load<AudioClip> ("Sound/jump");
		}

		if (energyClip == null) {
			energyClip = Resources.Load<AudioClip> ("Sound/energy");
		}
		
		if (coinClip == null) {
			coinClip = Resources.Load<AudioClip> ("Sound/coin");
		}
		
		if (keyClip == null) {
			keyClip = Resources.Load<AudioClip> ("Sound/key");
		}
		
		if (blasterClip == null) {
			blasterClip = Resources.Load<AudioClip> ("Sound/blaster");
		}
		
		if (teleportClip == null) {
			teleportClip = Resources.Load<AudioClip> ("Sound/teleport");
		}
		
		if (unlockClip == null) {
			unlockClip = Resources.Load<AudioClip> ("Sound/unlock");
		}
		
		if (sawtriggerClip == null) {
			sawtriggerClip = Resources.Load<AudioClip> ("Sound/sawtrigger");
		}
		
		if (loseClip == null) {
			loseClip = Resources.Load<AudioClip> ("Sound/lose");
		}
		
		if (woodBreak1Clip == null) {
			woodBreak1Clip = Resources.Load<AudioClip> ("Sound/woodbreak1");
		}

		if (woodBreak2Clip == null) {
			woodBreak2Clip = Resources.Load<AudioClip> ("Sound/woodbreak2");
		}
		
		if (woodBreak3Clip == null) {
			woodBreak3Clip = Resources.Load<AudioClip> ("Sound/woodbreak3");
		}
		
		if (levelWinClip == null) {
			levelWinClip = Resources.Load<AudioClip> ("Sound/levelwin");
		}

		// These are static events, so each subscription has a matching removal in OnDestroy;
		// without it the events would still call handlers of a destroyed component.
		CommonEvents.GameSwipe += GameSwipeHandler;
		CommonEvents.CharacterFallDown += CharacterFallDownHandler;
		CommonEvents.PauseEvent += PauseEventHandler;
		CommonEvents.Jump += JumpHandler;
		CommonEvents.KeyEngineCollider += KeyEngineColliderHandler;
		CommonEvents.GetKey += GetKeyHandler;
		CommonEvents.CoinTrigger += CoinTriggerHandler;
		CommonEvents.GetJumpEnergy += GetJumpEnergyHandler;
		CommonEvents.UnlockDoor += UnlockDoorHandler;
		CommonEvents.SawTrigger += SawTriggerHandler;
		CommonEvents.CharacterTeleported += RobotTeleportDisappearEventHandler;
		CommonEvents.FloorTileBreakEvent += FloorTileBreakEventHandler;
        CommonEvents.UnlimJump += UnlimJumpHandler;
        CommonEvents.Teleport += TeleportHandler;
    }

	void OnDestroy() {
		CommonEvents.GameSwipe -= GameSwipeHandler;
		CommonEvents.CharacterFallDown -= CharacterFallDownHandler;
		CommonEvents.PauseEvent -= PauseEventHandler;
		CommonEvents.Jump -= JumpHandler;
		CommonEvents.KeyEngineCollider -= KeyEngineColliderHandler;
		CommonEvents.GetKey -= GetKeyHandler;
		CommonEvents.CoinTrigger -= CoinTriggerHandler;
		CommonEvents.GetJumpEnergy -= GetJumpEnergyHandler;
		CommonEvents.UnlockDoor -= UnlockDoorHandler;		
		CommonEvents.SawTrigger -= SawTriggerHandler;		
		CommonEvents.CharacterTeleported -= RobotTeleportDisappearEventHandler;
		CommonEvents.FloorTileBreakEvent -= FloorTileBreakEventHandler;
        CommonEvents.UnlimJump -= UnlimJumpHandler;
        CommonEvents.Teleport -= TeleportHandler;
	}

    private void GameSwipeHandler(CommonEvents.SwipeType t)
    {

        // Only the first swipe starts the run sound; later swipes return here.
        if (!firstSwipe) return;

        RunSource.Play();

        firstSwipe = false;
    }

    void CharacterFallDownHandler() {
		SoundSource.PlayOneShot( loseClip, 0.8f);
		RunSource.Stop();		
		
		fallDowned = true;
	}
	
	void PauseEventHandler(bool pause) {
		if (pause) {
			RunSource.Stop();
		} else {
			// Resume only if running had started and neither a fall nor a teleport has ended it.
			if (!levelComplited && !fallDowned && !firstSwipe) {
				RunSource.Play();
			}
		}
	}

    private float prevJump;
    void JumpHandler() {
        // Throttles the jump sound to one per half second: with prevJump at 2.0, a jump at 2.3
        // stays silent, and one at 2.6 plays and moves prevJump to 2.6. prevJump starts at 0, so
        // jumps in the first half second of the level are silent.
        if (UnityEngine.Time.timeSinceLevelLoad - prevJump > 0.5f)
        {
            SoundSource.PlayOneShot(jumpClip, 0.4f);
            prevJump = UnityEngine.Time.timeSinceLevelLoad;
        }
	}
	
	void KeyEngineColliderHandler() {
		SoundSource.PlayOneShot( blasterClip, 0.4f);
    }

    /// <summary>
    /// A teleport ends the level: it plays the win clip, stops the run sound and sets
    /// levelComplited, so unpausing does not restart running.
    /// </summary>
    void TeleportHandler() {
		SoundSource.PlayOneShot( levelWinClip, 1f);

		RunSource.Stop();
		levelComplited = true;
	}
	
	void RobotTeleportDisappearEventHandler() {
		SoundSource.PlayOneShot( teleportClip, 1f);
	}
	
	void GetKeyHandler() {
		SoundSource.PlayOneShot( keyClip, 0.8f);
	}
	
	void CoinTriggerHandler() {
		SoundSource.PlayOneShot( coinClip, 0.6f);
	}
	
	/// <summary>
	/// The amount e is not used, so every pickup sounds the same.
	/// </summary>
	void GetJumpEnergyHandler(int e) {
		SoundSource.PlayOneShot( energyClip, 0.7f);
	}

    void UnlimJumpHandler()
    {
        SoundSource.PlayOneShot(energyClip, 0.7f);
    }

    void UnlockDoorHandler() {
		SoundSource.PlayOneShot( unlockClip, 0.6f);
	}
	
	void FloorTileBreakEventHandler() {
		// Random.value picks one of three clips: below 0.3 the first (about 30%), from 0.3 to
		// below 0.7 the second (40%), and from 0.7 up the third (30%). The ranges do not overlap,
		// so each break plays exactly one clip.
		float ra = Random.value;

		if (ra < 0.3f) {
			SoundSource.PlayOneShot( woodBreak1Clip, 0.8f);
		}
		if ((ra >= 0.3f) && (ra < 0.7f)) {
			SoundSource.PlayOneShot( woodBreak2Clip, 0.6f);
		}
		if (ra >= 0.7f) {
			SoundSource.PlayOneShot( woodBreak3Clip, 0.7f);
		}
	}
	
	void SawTriggerHandler() {
		SoundSource.PlayOneShot( sawtriggerClip, 1f);
	}
}
