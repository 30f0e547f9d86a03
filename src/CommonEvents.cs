/*
 * Connects the game's scripts through static events. A sender calls the matching On method, which
 * calls each subscriber in the order it subscribed and does nothing when there are none. Because
 * the events are static, they keep their subscribers across scene loads until each one removes
 * itself.
 */
using System;

/// <summary>
/// The game's event hub: each event has a raiser On&lt;Name&gt; that calls its subscribers when
/// there are any.
/// </summary>
public static class CommonEvents
{
	/// <summary>
	/// The direction carried by GameSwipe.
	/// </summary>
	public enum SwipeType { Left, Right }

	public static event Action<string> ShowMessage;
	public static event Action GameTap;
	public static event Action<SwipeType> GameSwipe;
	public static event Action Jump;
	/// <summary>
	/// Subscribers receive the int that the sender passes to OnGetJumpEnergy.
	/// </summary>
	public static event Action<int> GetJumpEnergy;
	public static event Action UnlimJump;
	public static event Action CharacterFallDown;
	public static event Action<bool> PauseEvent;
	public static event Action GetKey;
	public static event Action KeyEngineCollider;
	public static event Action CoinTrigger;
	public static event Action UnlockDoor;
	public static event Action SawTrigger;
	public static event Action CharacterTeleported;
	public static event Action FloorTileBreakEvent;
	public static event Action Teleport;

	/// <summary>
	/// The null check makes raising an event with no subscribers a no-op instead of a
	/// NullReferenceException. Every raiser below follows the same pattern.
	/// </summary>
	public static void OnShowMessage(string message) { if (ShowMessage != null) ShowMessage(message); }

	public static void OnGameTap() { if (GameTap != null) GameTap(); }

	public static void OnGameSwipe(SwipeType type) { if (GameSwipe != null) GameSwipe(type); }

	public static void OnJump() { if (Jump != null) Jump(); }

	public static void OnGetJumpEnergy(int energy) { if (GetJumpEnergy != null) GetJumpEnergy(energy); }

	public static void OnUnlimJump() { if (UnlimJump != null) UnlimJump(); }

	public static void OnCharacterFallDown() { if (CharacterFallDown != null) CharacterFallDown(); }

	public static void OnPauseEvent(bool pause) { if (PauseEvent != null) PauseEvent(pause); }

	public static void OnGetKey() { if (GetKey != null) GetKey(); }

	public static void OnKeyEngineCollider() { if (KeyEngineCollider != null) KeyEngineCollider(); }

	public static void OnCoinTrigger() { if (CoinTrigger != null) CoinTrigger(); }

	public static void OnUnlockDoor() { if (UnlockDoor != null) UnlockDoor(); }

	public static void OnSawTrigger() { if (SawTrigger != null) SawTrigger(); }

	public static void OnCharacterTeleported() { if (CharacterTeleported != null) CharacterTeleported(); }

	public static void OnFloorTileBreakEvent() { if (FloorTileBreakEvent != null) FloorTileBreakEvent(); }

	public static void OnTeleport() { if (Teleport != null) Teleport(); }
}
