/*
 * Tests that coins, the character list, the current character and the downloaded config are read
 * once and survive scene changes, and that the character carousel and purchases behave. Each test
 * seeds PlayerPrefs, files under Application.persistentDataPath or the stub store first, then
 * loads a scene with Load, which also runs one frame. It reads results through
 * ResourceManagerBehaviour's statics or components found by name, and GameTest's constructor
 * clears that state before every test.
 */
using System;
using System.IO;
using System.Linq;
using Common.Managers;
using Quest1;
using Quest1.Character;
using Quest1.GUI;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class GameDataTests : GameTest
{
	/// <summary>
	/// Read anew on each use, so after a reload it gives whatever manager is held then.
	/// </summary>
	static CharacterManager Characters { get { return ResourceManagerBehaviour.characterManager; } }

	[Fact]
	public void GameDataIsReadAtStartOnceForAllScenes()
	{
		PlayerPrefs.SetInt("LevelCoins_1_1", 3);
		PlayerPrefs.SetInt("LevelCoins_5_8", 2);
		PlayerPrefs.SetInt("LevelCoins_9_9", 7);
		Load("MainScene");
		// 3 + 2 = 5, so the 9_9 entry's 7 is not part of the total.
		Assert.Equal(5, ResourceManagerBehaviour.levelManager.CoinsOverallCount);
		Assert.Equal("1", Characters.GetCurrentCharacterID());
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7" }, Characters.GetAllCharactersData().Select(c => c.Id));

		var first = ResourceManagerBehaviour.instance;
		var downloads = ResourceManagerBehaviour.resourceDownloadManagerUnity;
		Characters.SetCurrentCharacterID("2");
		Load("SelectCharacterScene");
		// Same, not Equal: the manager and its downloader must be the very objects built for
		// MainScene, and the ID set beforehand must still be current.
		Assert.Same(first, ResourceManagerBehaviour.instance);
		Assert.Same(downloads, ResourceManagerBehaviour.resourceDownloadManagerUnity);
		Assert.Equal("2", Characters.GetCurrentCharacterID());
	}

	[Fact]
	public void ADownloadedConfigIsAppliedAndItsMissingImagesFetched()
	{
		string server = Directory.CreateTempSubdirectory().FullName + "/";
		Directory.CreateDirectory(server + "images");
		File.WriteAllText(server + "images/new.png", "png");
		string url = "{'url': '" + new Uri(server).AbsoluteUri + "', ";
		File.WriteAllText(server + "config.json", url + "'characters': [{'id': '9'}], 'chapters': [{'id': '1', 'image': 'new.png'}]}");
		// The saved config names only character 1, so loading starts with it. The folder's config,
		// reached by file URI, later replaces it with character 9 and one chapter image, new.png,
		// that is missing locally.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "config.json"), url + "'characters': [{'id': '1'}]}");

		Load("MainScene");
		Assert.Equal("1", Characters.GetAllCharactersData().Single().Id);
		WaitUntil(() => Characters.GetAllCharactersData().Single().Id == "9");
		Assert.Contains("start download 1 images", log.ToString());
		WaitUntil(() => ResourceManagerBehaviour.resourceDownloadManagerUnity.ImageDownloader.GetFilesToDownloadCount() == 0);
		Assert.Equal("png", File.ReadAllText(Path.Combine(Application.persistentDataPath, "images", "new.png")));
		Assert.Equal(File.ReadAllText(server + "config.json"), File.ReadAllText(Path.Combine(Application.persistentDataPath, "config.json")));
	}

	[Fact]
	public void AFailedDownloadIsReportedOnceAndTheConfigInUseStays()
	{
		// No scene here: the manager is built from config text whose url leads nowhere, and the
		// character manager is bound to it directly.
		var manager = new ResourceDownloadManager("{'url': 'file:///no/such/server/', 'characters': [{'id': '1'}]}", Application.persistentDataPath);
		var characters = new CharacterManager();
		characters.Init(manager);
		int errors = 0;
		manager.ReadNewConfigIfDownloaded(null, e => errors++);
		// Polled each frame; the success callback fails the test if a config ever arrives.
		WaitUntil(() =>
		{
			manager.ReadNewConfigIfDownloaded(m => Assert.Fail("no new config"), e => errors++);
			return errors > 0;
		});
		manager.ReadNewConfigIfDownloaded(null, e => errors++);
		// The last call adds nothing: the failure is counted once, the list keeps the config in
		// use and no config file is saved.
		Assert.Equal(1, errors);
		Assert.Equal("1", characters.GetAllCharactersData().Single().Id);
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "config.json")));
	}

	[Fact]
	public void CarouselCentresOnTheCurrentCharacterAndMovesWithinBounds()
	{
		PlayerPrefs.SetString("CurrentCharacterID", "3");
		Load("SelectCharacterScene");
		var creator = Find<CharacterButtonsCreator>("/Characters");
		var tiles = creator.GetComponentsInChildren<CharacterSelectionBoxButton>();
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7" }, tiles.Select(t => t.CharacterID));
		Assert.False(GameObject.Find("Character7(Clone)").GetComponent<CharacterMotions>().enabled);
		Assert.Equal(2, creator.CurrentCharacter);
		Assert.Equal(-1.26f, creator.transform.localPosition.x, 3);

		Host.Run(0.5f);
		CommonEvents.OnGameSwipe(CommonEvents.SwipeType.Left);
		// Two swipes in a row move one step, 2 to 3; half a second later a right swipe returns to
		// 2, and after 2 s the carousel is back at -1.26.
		CommonEvents.OnGameSwipe(CommonEvents.SwipeType.Left);
		Assert.Equal(3, creator.CurrentCharacter);
		Host.Run(0.5f);
		CommonEvents.OnGameSwipe(CommonEvents.SwipeType.Right);
		Assert.Equal(2, creator.CurrentCharacter);
		Host.Run(2);
		Assert.Equal(-1.26f, creator.transform.localPosition.x, 3);

		// Nine steps from index 2 stop at 6, the last of seven, and nine back stop at 0; each end
		// disables its own button.
		for (int i = 0; i < 9; i++) creator.NextChapter();
		Assert.Equal(6, creator.CurrentCharacter);
		Assert.False(creator.NextBtn.GetComponent<Button>().interactable);
		for (int i = 0; i < 9; i++) creator.PrevChapter();
		Assert.Equal(0, creator.CurrentCharacter);
		Assert.False(creator.PrevBtn.GetComponent<Button>().interactable);
		Assert.True(creator.NextBtn.GetComponent<Button>().interactable);

		creator.CurrentCharacter = 1;
		creator.SetCurrentCharacter();
		Assert.Equal("2", Characters.GetCurrentCharacterID());
	}

	[Fact]
	public void ALockedCharacterShowsTheBuyPanel()
	{
		// Set before loading, since the stub store reads Prices when it initializes.
		UnityPurchasing.Prices[PurchaseManager.kProductIDNonConsumable_character1] = "$0.99";
		Load("SelectCharacterScene");
		var creator = Find<CharacterButtonsCreator>("/Characters");
		Assert.False(creator.BuyPanel.activeSelf);
		Assert.True(creator.SelectButton.GetComponent<Button>().interactable);

		// Three steps reach index 3, character 4, which shows the buy panel: select disabled, 300
		// stars, and $0.99 for the character1 product.
		for (int i = 0; i < 3; i++) creator.NextChapter();
		Assert.True(creator.BuyPanel.activeSelf);
		Assert.False(creator.SelectButton.GetComponent<Button>().interactable);
		Assert.True(creator.StarsText.activeSelf);
		Assert.Equal("300", creator.StarsText.GetComponent<Text>().text);
		Assert.Equal("$0.99", creator.PriceText.GetComponent<Text>().text);
		Assert.Equal(PurchaseManager.kProductIDNonConsumable_character1, creator.PriceButton.GetComponent<GetByRewardVideo>().ProductId);

		creator.NextChapter();
		creator.NextChapter();
		// Two more steps reach character 6; the star text is set to 1000 though it and the icon
		// are hidden.
		Assert.False(creator.StarsText.activeSelf);
		Assert.False(creator.StarsIcon.activeSelf);
		Assert.Equal("1000", creator.StarsText.GetComponent<Text>().text);
	}

	[Fact]
	public void CharactersBoughtEarlierBecomeAvailableWhenTheStoreStarts()
	{
		UnityPurchasing.ApprovePurchases = true;
		Load("SelectCharacterScene");
		Find<PurchaseManager>("/UnityIAP").BuyNonConsumable_character(PurchaseManager.kProductIDNonConsumable_character2);
		// Buying character2 makes character 5 available. After PlayerPrefs is wiped and two frames
		// run, 5 is available again while 4 stays locked.
		Assert.True(Characters.IsCharacterAvailable("5"));

		PlayerPrefs.DeleteAll();
		Host.Frames(2);
		Assert.True(Characters.IsCharacterAvailable("5"));
		Assert.False(Characters.IsCharacterAvailable("4"));
		Assert.Equal(3, log.ToString().Split("Loading scene SelectCharacterScene").Length - 1);
	}

	[Fact]
	public void TappingATileSelectsItsCharacterOnlyWhenAvailable()
	{
		Load("SelectCharacterScene");
		Host.Frame();
		var tiles = Find<CharacterButtonsCreator>("/Characters").GetComponentsInChildren<CharacterSelectionBoxButton>();
		var animator = tiles[3].GetComponent<Animator>();
		float speed = animator.speed;
		Assert.InRange(speed, 0.35f, 0.68f);
		tiles[3].SendMessage("OnMouseDown");
		// The idle speed is not fixed, so it is kept; a press sets 3, the release restores it, and
		// the stub Animator keeps every trigger in order.
		Assert.Equal(3, animator.speed);
		tiles[3].SendMessage("OnMouseUp");
		Assert.Equal(speed, animator.speed);
		Assert.Equal(new[] { "Tap", "Up" }, animator.triggers);

		tiles[3].SendMessage("OnMouseUpAsButton");
		Host.Frame();
		// Tile 3, character 4, is locked, so the scene stays and the ID is still 1; tile 1 selects
		// character 2 and the title scene follows.
		Assert.NotNull(GameObject.Find("/Characters"));
		Assert.Equal("1", Characters.GetCurrentCharacterID());

		tiles[1].SendMessage("OnMouseUpAsButton");
		Host.Frame();
		Assert.Equal("2", Characters.GetCurrentCharacterID());
		Assert.NotNull(GameObject.Find("/Title"));
	}
}
