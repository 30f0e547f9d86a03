using UnityEngine;

/// <summary>
/// What the player owns: the jumps bought, saved as "JumpsCount", and the characters the store
/// holds a receipt for.
/// </summary>
public static class AssetManager
{
	public static void AddJumpsCount1set()
	{
		AddJumps(10);
	}

	public static void AddJumpsCount2set()
	{
		AddJumps(30);
	}

	public static int GetJumpsCount()
	{
		return PlayerPrefs.HasKey("JumpsCount") ? PlayerPrefs.GetInt("JumpsCount") : 0;
	}

	static void AddJumps(int count)
	{
		PlayerPrefs.SetInt("JumpsCount", GetJumpsCount() + count);
		PlayerPrefs.Save();
	}

	public static bool HasCharacter1()
	{
		return PurchaseManager.HasProduct(PurchaseManager.kProductIDNonConsumable_character1);
	}

	public static bool HasCharacter2()
	{
		return PurchaseManager.HasProduct(PurchaseManager.kProductIDNonConsumable_character2);
	}

	public static bool HasCharacter3()
	{
		return PurchaseManager.HasProduct(PurchaseManager.kProductIDNonConsumable_character3);
	}

	public static bool HasCharacter4()
	{
		return PurchaseManager.HasProduct(PurchaseManager.kProductIDNonConsumable_character4);
	}
}
