/*
 * Tests of the level scene's sound, pause, battery, jump and key behaviour. The stub engine has no
 * physics or input, so each test raises the game's CommonEvents directly, delivers trigger
 * callbacks with SendMessage and moves time with Host.Frame, Frames and Run. It then checks what
 * the stub components recorded: clips in playedOnce, isPlaying, sprites, volumes and active flags.
 * Messages() collects text shown through CommonEvents.ShowMessage from the moment it is called.
 */
using System.Linq;
using Quest1.Character;
using Quest1.GUI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void PauseStopsTimeAndSwapsTheButton()
	{
		Load(Scenes.Level);
		var pause = Find<GamePauseButton>("PauseButton");
		var image = pause.GetComponent<Image>();
		var sprite = image.sprite;
		var color = image.color;
		bool paused = false;
		CommonEvents.PauseEvent += p => paused = p;
		// A scale other than 1, so the test can see unpausing restore the earlier scale rather
		// than a default.
		Time.timeScale = 0.5f;

		pause.OnClick();
		Host.Frame();
		Assert.Equal(0f, Time.deltaTime);
		Assert.True(paused);
		// Paused, the image shows the play sprite in white; unpausing puts back the sprite and
		// color it had before.
		Assert.Same(pause.PlayButtonSprite, image.sprite);
		Assert.Equal(Color.white, image.color);
		Assert.True(pause.ReloadButon.activeSelf && pause.HomeButon.activeSelf);

		pause.OnClick();
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(paused);
		Assert.Same(sprite, image.sprite);
		Assert.Equal(color, image.color);
		Assert.False(pause.ReloadButon.activeSelf || pause.HomeButon.activeSelf);
	}

	[Fact]
	public void EffectsPlayOnTheirEventsAndTheJumpSoundAtMostTwiceASecond()
	{
		Load("MainScene");
		Load(Scenes.Level);
		Assert.True(Find<AudioSource>("/Music").isPlaying);
		var sound = Find<SoundManager>("/SoundManager").SoundSource;
		Host.Run(0.6f);
		// Jumps at 0.6, 0.9 and 1.2 s give only two jump sounds in the expected list, so one of
		// the three falls to the rate limit.
		CommonEvents.OnJump();
		Host.Run(0.3f);
		CommonEvents.OnJump();
		Host.Run(0.3f);
		CommonEvents.OnJump();
		CommonEvents.OnGetJumpEnergy(1);
		CommonEvents.OnCoinTrigger();
		CommonEvents.OnGetKey();
		CommonEvents.OnKeyEngineCollider();
		CommonEvents.OnCharacterTeleported();
		CommonEvents.OnUnlockDoor();
		CommonEvents.OnSawTrigger();
		CommonEvents.OnUnlimJump();
		CommonEvents.OnFloorTileBreakEvent();
		// OnUnlimJump also plays the energy clip; the tile-break clip is checked only by the start
		// of its name.
		Assert.Equal(new[] { "jump", "jump", "energy", "coin", "key", "blaster", "teleport", "unlock", "sawtrigger", "energy" },
			sound.playedOnce.Take(10).Select(c => c.name));
		Assert.StartsWith("woodbreak", sound.playedOnce[10].name);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheRunLoopStartsOnTheFirstSwipeAndEndsForGoodOnAFallOrAWin(bool fall)
	{
		Load(Scenes.Level);
		var sounds = Find<SoundManager>("/SoundManager");
		// Unpausing before the first swipe leaves the run sound off; once it has started, pausing
		// stops it and unpausing resumes it.
		CommonEvents.OnPauseEvent(false);
		Assert.False(sounds.RunSource.isPlaying);
		CommonEvents.OnGameSwipe(CommonEvents.SwipeType.Left);
		Assert.True(sounds.RunSource.isPlaying);
		CommonEvents.OnPauseEvent(true);
		Assert.False(sounds.RunSource.isPlaying);
		CommonEvents.OnPauseEvent(false);
		Assert.True(sounds.RunSource.isPlaying);

		if (fall) CommonEvents.OnCharacterFallDown();
		else CommonEvents.OnTeleport();
		CommonEvents.OnPauseEvent(true);
		CommonEvents.OnPauseEvent(false);
		// After a fall or a win, neither unpausing nor a swipe restarts it, and exactly one clip
		// has played: lose or levelwin.
		CommonEvents.OnGameSwipe(CommonEvents.SwipeType.Left);
		Assert.False(sounds.RunSource.isPlaying);
		Assert.Equal(fall ? "lose" : "levelwin", sounds.SoundSource.playedOnce.Single().name);
	}

	[Fact]
	public void SoundAndMusicSettingsMuteTheSources()
	{
		PlayerPrefs.SetInt("SoundOn", 0);
		// Both settings are stored as 0 before any scene loads; one sum checks all three volumes.
		PlayerPrefs.SetInt("MusicOn", 0);
		Load("MainScene");
		Load(Scenes.Level);
		var sounds = Find<SoundManager>("/SoundManager");
		Assert.Equal(0f, sounds.SoundSource.volume + sounds.RunSource.volume + Find<AudioSource>("/Music").volume);
	}

	[Fact]
	public void TheBatteryStepsDownEveryTwelveSecondsAndSaysWhenEmpty()
	{
		Load(Scenes.Level);
		var battery = Find<Battery>("Battery");
		var image = battery.GetComponent<Image>();
		var full = image.sprite;
		var messages = Messages();
		// Worked times: nothing changes by 11.8 s, the first step to Charge3 shows by 12.2 s,
		// Charge1 by 36.2 s, and Charge0 with the message by 48.2 s.
		Host.Run(11.8f);
		Assert.Same(full, image.sprite);
		Host.Run(0.4f);
		Assert.Same(battery.Charge3, image.sprite);
		Host.Run(24);
		Assert.Same(battery.Charge1, image.sprite);
		Assert.Empty(messages);
		Host.Run(12);
		Assert.Same(battery.Charge0, image.sprite);
		Assert.Contains("Батарейка села...", messages);
	}

	[Fact]
	public void TheJumpIndicatorShowsOnEnergyAndHidesOnAJump()
	{
		Load(Scenes.Level);
		var image = Find<Image>("CanJumpPanel");
		Assert.False(image.enabled);
		CommonEvents.OnGetJumpEnergy(1);
		Assert.True(image.enabled);
		CommonEvents.OnJump();
		Assert.False(image.enabled);
	}

	[Fact]
	public void WithUnlimitedJumpsTheIndicatorStaysAndPulses()
	{
		CharacterMotions.UnlimJump = true;
		Load(Scenes.Level);
		var panel = Find<CanJumpPanel>("CanJumpPanel");
		var image = panel.GetComponent<Image>();
		// Set before loading, unlimited jumps give the panel its own sprite, keep it on after a
		// jump and make its scale change within five frames.
		Assert.Same(panel.UnlimJumpSprite, image.sprite);
		CommonEvents.OnJump();
		Assert.True(image.enabled);
		Host.Frames(5);
		Assert.NotEqual(1f, panel.transform.localScale.x);
	}

	[Fact]
	public void TheJetpackHintBobsUntilTurnedOff()
	{
		PlayerPrefs.SetInt("UnlimJumpUse", 1);
		Load(Scenes.Level);
		// A stored UnlimJumpUse of 1 keeps the hint out of the scene; once the prefs are wiped, it
		// appears.
		Assert.Null(GameObject.Find("JetpackHintHand"));

		PlayerPrefs.DeleteAll();
		Load(Scenes.Level);
		var hand = Find<RectTransform>("JetpackHintHand");
		float low = 0, high = -1000;
		for (int i = 0; i < 200; i++)
		{
			Host.Frame();
			// Floor accepts a lowest sample anywhere from -160 up to just under -159, while the
			// highest sample must be exactly -120.
			low = Mathf.Floor(System.Math.Min(low, hand.anchoredPosition.y));
			high = System.Math.Max(high, hand.anchoredPosition.y);
		}
		Assert.Equal(-160f, low);
		Assert.Equal(-120f, high);
		JetpackHintHand.JetpackHintHand_Off();
		Host.Frame();
		Assert.False(hand.gameObject.activeSelf);
	}

	[Fact]
	public void AFallBelowTheThresholdIsHandledOnce()
	{
		CharacterMotions.UnlimJump = true;
		PlayerPrefs.SetString("CurrentLevelID", "2_3");
		Load(Scenes.Level);
		var messages = Messages();
		int falls = 0;
		CommonEvents.CharacterFallDown += () => falls++;
		var character = GameObject.Find("Character").transform;
		// At level 2_3 a local y of -3.9 is not a fall and -4.1 is, so the threshold lies between
		// them.
		character.localPosition = new Vector3(2.7f, -3.9f, 5.2f);
		Host.Frame();
		Assert.Equal(0, falls);

		character.localPosition = new Vector3(2.7f, -4.1f, 5.2f);
		// Three frames below it still give one fall and one message, and UnlimJump is cleared;
		// both analytics lines are matched in full.
		Host.Frames(3);
		Assert.Equal(1, falls);
		Assert.False(CharacterMotions.UnlimJump);
		Assert.Equal(new[] { "You fell down!" }, messages);
		Assert.Contains("Игровые события | Падение на уровнях | Уровень 2_3 | 0", log.ToString());
		Assert.Contains("Игровые события | Где падают на уровне | Уровень 2_3 смещение:. 2:5 | 0", log.ToString());
	}

	[Fact]
	public void JumpEnergyStoresOneJumpForTheNextTap()
	{
		Application.systemLanguage = SystemLanguage.Russian;
		Load(Scenes.Level);
		var character = GameObject.Find("Character");
		var energy = GameObject.Find("JumpEnergy").GetComponent<Collider>();
		var messages = Messages();
		int jumps = 0, energies = 0;
		CommonEvents.Jump += () => jumps++;
		CommonEvents.GetJumpEnergy += e => energies += e;
		// Of the three taps before unlimited jumps, only one jumps, matching the single energy
		// picked up; the second pickup of the same energy adds nothing.
		CommonEvents.OnGameTap();
		character.SendMessage("OnTriggerEnter", energy);
		character.SendMessage("OnTriggerEnter", energy);
		Assert.Equal(1, energies);
		Assert.Equal(new[] { "Вы получили прыжок!" }, messages);

		CommonEvents.OnGameTap();
		CommonEvents.OnGameTap();
		Assert.Equal(1, jumps);
		CharacterMotions.UnlimJump = true;
		// With UnlimJump on, each tap jumps: 1 + 2 = 3.
		CommonEvents.OnGameTap();
		CommonEvents.OnGameTap();
		Assert.Equal(3, jumps);
	}

	[Fact]
	public void AKeyIsTakenFromTheLevelAndItsCopyFollowsTheCharacter()
	{
		Load(Scenes.Level);
		var character = GameObject.Find("Character");
		var key = GameObject.Find("Key");
		var messages = Messages();
		int keys = 0;
		CommonEvents.GetKey += () => keys++;
		character.SendMessage("OnTriggerEnter", key.GetComponent<Collider>());
		Assert.False(key.activeSelf);
		Assert.True(character.GetComponent<CharacterKeyTrigger>().HasKey);
		Assert.Equal(1, keys);
		Assert.Equal(new[] { "You found the key!" }, messages);

		var copy = GameObject.Find(CharacterKeyTrigger.KeyOnCharacterName).transform;
		Assert.Same(character.transform.parent, copy.parent);
		Assert.Equal(1.5f, copy.localPosition.y);
		Host.Frame();
		character.transform.localPosition = new Vector3(3, 0.5f, 0);
		Host.Frame();
		// After the character moves to (3, 0.5, 0), the copy takes its x but keeps y at 1.5, not
		// 0.5 + 1.5.
		Assert.Equal(3f, copy.localPosition.x);
		Assert.Equal(1.5f, copy.localPosition.y);
	}
}
