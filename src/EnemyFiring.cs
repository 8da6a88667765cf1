using UnityEngine;

/// <summary>
/// What the enemies, the player and the screen share: two enemies dead, the player seen, the player
/// dead.
/// </summary>
public class EnemyFiring : MonoBehaviour {

	public static bool isTwoDead = false;
	public static bool isPlayerinSight = false;
	public static bool isPlayerDead = false;
}
