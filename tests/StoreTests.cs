/*
 * Xunit tests for the in-app purchase manager, its price labels and the reward video unlock.
 * Static settings on UnityPurchasing (Prices, ApprovePurchases) and Advertisement (Result) script
 * the store's answers. Goods land in state shared across scenes: PlayerPrefs, AssetManager and
 * ResourceManagerBehaviour.characterManager. After purchases, the tests check that state, the
 * PurchaseProcesEnded event and the captured log.
 */
using Quest1;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// The eight product ids the store registers. The first test gives each one a price and reads
	/// it back.
	/// </summary>
	static readonly string[] products =
	{
		PurchaseManager.kProductIDConsumable_1jumpset, PurchaseManager.kProductIDConsumable_2jumpset,
		PurchaseManager.kProductIDNonConsumable_infinitejumps, PurchaseManager.kProductIDNonConsumable_character1,
		PurchaseManager.kProductIDNonConsumable_character2, PurchaseManager.kProductIDNonConsumable_character3,
		PurchaseManager.kProductIDNonConsumable_character4, PurchaseManager.kProductIDNonConsumable_noads,
	};

	[Fact]
	public void TheStoreStartsWithEightProductsAndADeclinedPurchaseGrantsNothing()
	{
		foreach (var id in products) UnityPurchasing.Prices[id] = id + " price";
		// Unlike Load, Host.LoadScene leaves the store uninitialized until the next Host.Frame. A
		// purchase before that is refused, and the refusal is logged.
		Host.LoadScene("MainScene");
		var store = Find<PurchaseManager>("/UnityIAP");
		store.BuyConsumable_1jumpset();
		Assert.Contains("BuyProductID FAIL. Not initialized.", log.ToString());

		Host.Frame();
		Assert.True(store.IsInitialized());
		foreach (var id in products) Assert.Equal(id + " price", PurchaseManager.GetPriceNonConsumable_character(id));
		// An id the store doesn't know gets "?" as its price.
		Assert.Equal("?", PurchaseManager.GetPriceNonConsumable_character("noncons_character5"));
		int ended = 0;
		// The event fires once per attempt, even a declined one, so two declined buys count 2.
		store.PurchaseProcesEnded += () => ended++;
		store.BuyConsumable_1jumpset();
		store.BuyNoAds();
		Assert.Equal(2, ended);
		Assert.Equal(0, AssetManager.GetJumpsCount());
		Assert.False(PurchaseManager.IsNoAds());
		// Without ApprovePurchases, every purchase fails with PaymentDeclined and grants nothing.
		Assert.Contains("OnPurchaseFailed: FAIL. Product: 'no_ads', PurchaseFailureReason: PaymentDeclined", log.ToString());
	}

	[Fact]
	public void CompletedPurchasesGrantTheirGoods()
	{
		UnityPurchasing.ApprovePurchases = true;
		Load("MainScene");
		var store = Find<PurchaseManager>("/UnityIAP");
		store.BuyConsumable_1jumpset();
		store.BuyConsumable_2jumpset();
		// Both jump sets together add 40 jumps. A consumable is not kept as an owned product
		// afterwards.
		Assert.Equal(40, AssetManager.GetJumpsCount());
		Assert.False(PurchaseManager.HasProduct(PurchaseManager.kProductIDConsumable_1jumpset));

		store.BuyNonConsumable_infinitejumps();
		Assert.Equal(1, PlayerPrefs.GetInt("HasUnlimJump"));
		// The character4 product unlocks and selects character id "7". It sets only the character4
		// flag, not character3.
		store.BuyNonConsumable_character(PurchaseManager.kProductIDNonConsumable_character4);
		Assert.True(ResourceManagerBehaviour.characterManager.IsCharacterAvailable("7"));
		Assert.Equal("7", ResourceManagerBehaviour.characterManager.GetCurrentCharacterID());
		Assert.True(AssetManager.HasCharacter4());
		Assert.False(AssetManager.HasCharacter3());

		store.BuyNoAds();
		Assert.True(PurchaseManager.IsNoAds());
		Assert.True(PurchaseManager.HasProduct(PurchaseManager.kProductIDNonConsumable_noads));
		// An owned no-ads product reports an empty price.
		Assert.Equal("", PurchaseManager.GetPriceNonConsumable_noads(PurchaseManager.kProductIDNonConsumable_noads));
		Host.Frame();
		Assert.NotNull(GameObject.Find("/MusicLabel"));
	}

	[Fact]
	public void RestoringPurchasesIsForApplePlatformsOnly()
	{
		var platform = Application.platform;
		Load("MainScene");
		var store = Find<PurchaseManager>("/UnityIAP");
		// Restoring is accepted only on Apple platforms. Android logs that it is unsupported, and
		// iPhone logs "continuing: True".
		Application.platform = RuntimePlatform.Android;
		store.RestorePurchases();
		Assert.Contains("RestorePurchases FAIL. Not supported on this platform. Current = Android", log.ToString());
		Application.platform = RuntimePlatform.IPhonePlayer;
		store.RestorePurchases();
		// The platform is put back before asserting, so a failed assertion can't leave it changed.
		Application.platform = platform;
		Assert.Contains("RestorePurchases continuing: True", log.ToString());
	}

	[Fact]
	public void ThePriceLabelShowsLoadingThenThePriceAndOwnedProductsAsDashes()
	{
		UnityPurchasing.Prices[PurchaseManager.kProductIDNonConsumable_noads] = "$1.99";
		UnityPurchasing.Prices[PurchaseManager.kProductIDNonConsumable_infinitejumps] = "$4.99";
		Host.LoadScene("MainScene");
		var label = Find<Text>("/NoAdsPrice");
		// Until the store initializes, the label shows the loading text. The next frame replaces
		// it with the product's price.
		Assert.Equal("loading..", label.text);
		Host.Frame();
		Assert.Equal("$1.99", label.text);

		var setter = label.GetComponent<PurchasePriceSetter>();
		setter.SetProduct(PurchaseManager.kProductIDNonConsumable_infinitejumps);
		Assert.Equal("$4.99", label.text);
		UnityPurchasing.ApprovePurchases = true;
		Find<PurchaseManager>("/UnityIAP").BuyNonConsumable_infinitejumps();
		// Calling SetProduct again rereads ownership, and an owned product shows "---" instead of
		// a price.
		setter.SetProduct(PurchaseManager.kProductIDNonConsumable_infinitejumps);
		Assert.Equal("---", label.text);
	}

	[Fact]
	public void ARewardVideoGrantsTheProductOnlyWhenWatchedToTheEnd()
	{
		Load("SelectCharacterScene");
		var creator = Find<Quest1.GUI.CharacterButtonsCreator>("/Characters");
		// Three NextChapter calls move the price button to character 4's offer.
		for (int i = 0; i < 3; i++) creator.NextChapter();
		var video = creator.PriceButton.GetComponent<GetByRewardVideo>();
		// Neither the first click, with the default result, nor a skipped video unlocks character
		// 4.
		video.OnClick();
		Advertisement.Result = ShowResult.Skipped;
		video.OnClick();
		Assert.False(ResourceManagerBehaviour.characterManager.IsCharacterAvailable("4"));

		Advertisement.Result = ShowResult.Finished;
		video.OnClick();
		Assert.True(ResourceManagerBehaviour.characterManager.IsCharacterAvailable("4"));
		Assert.Equal("4", ResourceManagerBehaviour.characterManager.GetCurrentCharacterID());
		// The reward grant must not go through ProcessPurchase for noncons_character1.
		Assert.DoesNotContain("ProcessPurchase | noncons_character1", log.ToString());
		Host.Frame();
		// In the log, after the "Buy character id=4" line, the next frame reloads the character
		// selection scene.
		Assert.Contains("Loading scene SelectCharacterScene", log.ToString().Split("Buy character id=4")[1]);
	}
}
