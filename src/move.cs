using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's ship; it keeps the enemy ships of the battle and how many are still afloat.
/// </summary>
public class move : MonoBehaviour {

	public static List<GameObject> m_EnemyList = new List<GameObject>();
	public static int m_enemycount;
}
