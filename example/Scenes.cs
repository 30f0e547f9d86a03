/*
 * Builds each scene in code for the stub Host. Register maps scene names to builder methods, and
 * Host.LoadScene destroys the earlier root objects and then runs the chosen builder inside
 * Host.Build. Host.Build holds back Awake and OnEnable until the builder returns, so every field
 * assigned after AddComponent here is already set when the scripts wake. Label, Child and Blank
 * are the shared helpers for localized text, parented children and placeholder sprites.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Common.Utils;
using Quest1;
using Quest1.Character;
using Quest1.Common;
using Quest1.GUI;

/// <summary>
/// What each of the game's scenes holds, with its inspector values: the part of Unity's scene files.
/// </summary>
public static class Scenes
{
	public const string Level = "Level1_1";

	/// <summary>
	/// Must run before Host.LoadScene, which only logs and returns for a name with no builder. The
	/// indexer replaces an existing entry, so calling this twice does not throw.
	/// </summary>
	public static void Register()
	{
		Host.Scenes["SplashScene"] = () => new GameObject("Splash", typeof(SplashScene));
		Host.Scenes["DeviceTestScene"] = DeviceTest;
		Host.Scenes["MainScene"] = MainMenu;
		Host.Scenes["SelectCharacterScene"] = SelectCharacter;
		Host.Scenes["ChapterSelectScene"] = () => Label("Title", "Menu");
		Host.Scenes[Level] = LevelScene;
	}

	static void DeviceTest()
	{
		var text = new GameObject("LoadingText", typeof(Text));
		text.GetComponent<Text>().text = "Loading";
		new GameObject("QualityTest").AddComponent<QualityTestManager>().LoadingTextObject = text;
	}

	static void MainMenu()
	{
		new GameObject("FPSLimiter", typeof(FPSLimiter));
		new GameObject("ResourceManager", typeof(ResourceManagerBehaviour));
		// On a second visit to the menu, this creates another music object, and
		// BackgroundMusicManager's Awake destroys it because the kept instance already exists.
		new GameObject("Music", typeof(AudioSource), typeof(BackgroundMusicManager));
		new GameObject("UnityIAP", typeof(PurchaseManager));
		Label("MusicLabel", "Music");
		Label("SoundLabel", "Sound");
		new GameObject("NoAdsPrice", typeof(Text)).AddComponent<PurchasePriceSetter>().Product = PurchaseManager.kProductIDNonConsumable_noads;
	}

	static void SelectCharacter()
	{
		Label("Header", "SlctChrctr");
		new GameObject("ResourceManager", typeof(ResourceManagerBehaviour));
		new GameObject("UnityIAP", typeof(PurchaseManager));
		var buyPanel = new GameObject("BuyPanel");
		var creator = new GameObject("Characters").AddComponent<CharacterButtonsCreator>();
		// Host.Prefab makes an object outside the scene, and Host.Activate skips such objects, so
		// the button's scripts wake only in clones placed into the scene.
		creator.CharacterButtonPrefab = Host.Prefab("CharacterButton", typeof(Animator), typeof(Collider), typeof(CharacterSelectionBoxButton));
		creator.PrevBtn = new GameObject("PrevBtn", typeof(Button));
		creator.NextBtn = new GameObject("NextBtn", typeof(Button));
		creator.SelectButton = new GameObject("SelectButton", typeof(Button));
		creator.BuyPanel = buyPanel;
		creator.StarsText = Child(buyPanel, "StarsText", typeof(Text));
		creator.StarsIcon = Child(buyPanel, "StarsIcon", typeof(Image));
		creator.StarsSeparator = Child(buyPanel, "StarsSeparator", typeof(Image));
		creator.PriceText = Child(buyPanel, "PriceText", typeof(Text), typeof(PurchasePriceSetter));
		creator.PriceButton = Child(buyPanel, "PriceButton", typeof(Button), typeof(GetByRewardVideo));
		creator.BuyRibbonPanel = Child(buyPanel, "BuyRibbonPanel", typeof(Image));
		// The panel is deactivated before the builder returns, so when Host.Build wakes its
		// children, Activate finds them inactive in the hierarchy and leaves their Awake for
		// later.
		buyPanel.SetActive(false);
	}

	static void LevelScene()
	{
		new GameObject("FPSLimiter", typeof(FPSLimiter));
		var sound = new GameObject("SoundManager");
		var soundManager = sound.AddComponent<SoundManager>();
		soundManager.SoundSource = Child(sound, "Sound", typeof(AudioSource)).GetComponent<AudioSource>();
		soundManager.RunSource = Child(sound, "Run", typeof(AudioSource)).GetComponent<AudioSource>();

		var character = Child(new GameObject("CharacterContainer"), "Character", typeof(Collider), typeof(CharacterMotions),
			typeof(CharacterJumpEnergieTrigger), typeof(CharacterKeyTrigger), typeof(CharacterFallDownController));
		character.transform.localPosition = new Vector3(0, 0.5f, 0);
		new GameObject("JumpEnergy", typeof(Collider)).tag = "JumpEnergy1";
		new GameObject("Key", typeof(Collider)).tag = "Key";

		var canvas = new GameObject("Canvas");
		var battery = Child(canvas, "Battery", typeof(Image)).AddComponent<Battery>();
		battery.GetComponent<Image>().sprite = Blank("Charge4");
		battery.Charge3 = Blank("Charge3");
		battery.Charge2 = Blank("Charge2");
		battery.Charge1 = Blank("Charge1");
		battery.Charge0 = Blank("Charge0");

		var panel = Child(canvas, "CanJumpPanel", typeof(Image), typeof(ButtonPulse));
		// The panel's image and pulse start disabled, so the panel is not drawn and Host skips
		// ButtonPulse's Update until it is enabled.
		panel.GetComponent<Image>().enabled = false;
		panel.GetComponent<ButtonPulse>().enabled = false;
		panel.AddComponent<CanJumpPanel>().UnlimJumpSprite = Blank("UnlimJump");

		Child(canvas, "JetpackHintHand", typeof(RectTransform), typeof(JetpackHintHand)).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -140);

		var pause = Child(canvas, "PauseButton", typeof(Image)).AddComponent<GamePauseButton>();
		pause.GetComponent<Image>().sprite = Blank("Pause");
		pause.GetComponent<Image>().color = new Color(1, 0.8f, 0);
		pause.PlayButtonSprite = Blank("Play");
		pause.ReloadButon = Child(canvas, "ReloadButton", typeof(Button));
		pause.HomeButon = Child(canvas, "HomeButton", typeof(Button));
		pause.ReloadButon.SetActive(false);
		pause.HomeButon.SetActive(false);
	}

	/// <summary>
	/// The LabelLocalization key is set before the script wakes. The object is returned so builders
	/// can keep it.
	/// </summary>
	static GameObject Label(string name, string key)
	{
		var label = new GameObject(name, typeof(Text));
		label.AddComponent<LabelLocalization>().Key = key;
		return label;
	}

	/// <summary>
	/// The GameObject constructor adds the components, and then the new object is parented, so each
	/// call hangs one finished child on the given parent.
	/// </summary>
	static GameObject Child(GameObject parent, string name, params Type[] components)
	{
		var child = new GameObject(name, components);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Missing art: a blank sprite.
	/// </summary>
	static Sprite Blank(string name)
	{
		// The sprite uses the whole 64 by 64 texture, its pivot is the bottom-left corner
		// (Vector2.zero) and it has 100 pixels per unit, so each placeholder measures 0.64 by 0.64
		// world units. Its name is all that tells the placeholders apart.
		var sprite = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), Vector2.zero, 100);
		sprite.name = name;
		return sprite;
	}
}
