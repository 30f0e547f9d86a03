/*
 * Xunit tests that load the game's startup scenes through the GameTest host, step frames, and
 * check scene objects, PlayerPrefs, QualitySettings and the captured log. A saved "QualityLevel"
 * in PlayerPrefs decides whether the splash runs the device test or goes straight to the main
 * scene. Other tests check the frame limiter, localized labels and sprite cropping.
 */
using Common.Utils;
using Quest1.GUI;
using Quest1.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashGoesToTheDeviceTestOrWithASavedQualityToMain()
	{
		// With no saved quality, the splash is expected to open the quality test.
		Load("SplashScene");
		Assert.NotNull(GameObject.Find("/QualityTest"));

		// Once a level is saved, the splash skips the test, reaches the ResourceManager and
		// applies that level.
		PlayerPrefs.SetInt("QualityLevel", 1);
		Load("SplashScene");
		Assert.NotNull(GameObject.Find("/ResourceManager"));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}

	/// <summary>
	/// The pairs sit on thresholds: 251 frames gives 3 but 250 gives 2, so only counts above 250
	/// reach the top level.
	/// </summary>
	[Theory]
	[InlineData(251, 3)]
	[InlineData(250, 2)]
	[InlineData(200, 1)]
	[InlineData(150, 0)]
	public void DeviceTestPicksTheQualityByTheFramesOfFiveSeconds(int frames, int quality)
	{
		// The frame limiter test shows one host frame lasting 1/targetFrameRate, so 18 frames at 4
		// fps is 4.5 seconds, still inside the measurement.
		Application.targetFrameRate = 4;
		Load("DeviceTestScene");
		Host.Frames(18);
		Assert.Equal("Loading....", Find<Text>("/LoadingText").text);
		// Overwriting the counted fps fixes the number the next frame judges, then saves, applies
		// and logs.
		Find<QualityTestManager>("/QualityTest").fps = frames;

		Host.Frame();
		Assert.Equal(quality, PlayerPrefs.GetInt("QualityLevel"));
		Assert.Equal(quality, QualitySettings.GetQualityLevel());
		Assert.Contains("Подстройка качества | QualityLevel=" + quality + " | fps=" + frames, log.ToString());
		Assert.NotNull(GameObject.Find("/ResourceManager"));
	}

	[Fact]
	public void DeviceTestIsSkippedWithASavedQuality()
	{
		PlayerPrefs.SetInt("QualityLevel", 2);
		Load("DeviceTestScene");
		Assert.NotNull(GameObject.Find("/ResourceManager"));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void FpsLimiterSetsTheFrameClock()
	{
		Load("MainScene");
		Assert.Equal(50, Application.targetFrameRate);
		Host.Frame();
		Assert.Equal(0.02f, Time.deltaTime);
	}

	[Fact]
	public void LabelsShowTheirKeyInTheDeviceLanguageWithEnglishAsFallback()
	{
		// German has entries for these keys. "noads" falls back to English "Ads", and an unknown
		// level id gives an empty string.
		Application.systemLanguage = SystemLanguage.German;
		Load("MainScene");
		Assert.Equal("Musik", Find<Text>("/MusicLabel").text);
		Assert.Equal("lädt..", LabelLocalization.GetPriceLoadingText());
		Assert.Equal("Insel", LabelLocalization.GetTextByLevelId("3_7"));
		Assert.Equal("Ads", LabelLocalization.GetTextByLevelId("noads"));
		Assert.Equal("", LabelLocalization.GetTextByLevelId("9_9"));

		// Spanish has no "Score" entry, so the English text is used.
		Application.systemLanguage = SystemLanguage.Spanish;
		Assert.Equal("Score", LabelLocalization.GetTextScore());
	}

	[Fact]
	public void CropKeepsTheLeftPartOfTheSprite()
	{
		var texture = new Texture2D(256, 128);
		// A width of 200.7 at 0.5 gives 100.35, which the crop turns into a whole 100. The height,
		// x offset, texture and pixelsPerUnit stay the same.
		var source = Sprite.Create(texture, new Rect(0, 0, 200.7f, 100), new Vector2(0.5f, 0.5f), 100);
		var crop = SpriteUtils.GetCropSpriteWidthByPercent(source, 0.5f);
		Assert.Same(texture, crop.texture);
		Assert.Equal(100f, crop.textureRect.width);
		Assert.Equal(100f, crop.textureRect.height);
		Assert.Equal(0f, crop.textureRect.x);
		Assert.Equal(100f, crop.pixelsPerUnit);
	}
}
