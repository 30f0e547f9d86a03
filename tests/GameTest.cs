using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Quest1.Character;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine with the game's scenes registered, the log captured and the
/// game's static state cleared.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		Scenes.Register();
		Console.SetOut(log);
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		UnityPurchasing.ApprovePurchases = false;
		UnityPurchasing.Prices.Clear();
		Advertisement.Result = ShowResult.Failed;
		CharacterMotions.UnlimJump = false;
		CharacterJumpEnergieTrigger.HasJump = false;
		foreach (var field in new[] { "m_StoreController", "m_StoreExtensionProvider", "IsCharacterScene" })
			SetStatic(typeof(PurchaseManager), field, null);
		SetStatic(typeof(JetpackHintHand), "jetpackHintHand_Off", false);
	}

	static void SetStatic(Type type, string name, object value)
	{
		type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Loads the scene and runs its first frame.
	/// </summary>
	protected static void Load(string scene)
	{
		Host.LoadScene(scene);
		Host.Frame();
	}

	protected static List<string> Messages()
	{
		var messages = new List<string>();
		CommonEvents.ShowMessage += messages.Add;
		return messages;
	}

	/// <summary>
	/// Runs frames until the condition holds, for 10 s at most.
	/// </summary>
	protected static void WaitUntil(Func<bool> condition)
	{
		var watch = Stopwatch.StartNew();
		while (!condition() && watch.Elapsed.TotalSeconds < 10)
		{
			Host.Frame();
			Thread.Sleep(10);
		}
		Assert.True(condition());
	}
}
