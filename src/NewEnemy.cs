using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawner of the battle scene. Its day's DayRefresh row says how often (RefreshTime), how many at a
/// time (RefreshNum) and how many times (RefreshCount) ships appear at its waypoints.
/// </summary>
public class NewEnemy : MonoBehaviour {

	public int m_day = 1;
	// At least two waypoints: a ship always sails to one other than the last.
	public List<GameObject> m_targetList = new List<GameObject>();

	private static List<GameObject> m_LiveShips = new List<GameObject>();
	private DB_DayRefresh m_refresh;
	private List<DB_Ship> m_ships;
	private int m_refreshCount;

	void Start () {
		foreach (DB_DayRefresh refresh in DatabaseManager.Instance.GetDayRefresh())
		{
			if (refresh.Day == m_day)
			{
				m_refresh = refresh;
			}
		}
		m_ships = DatabaseManager.Instance.GetAllShip();
		InvokeRepeating("Refresh", m_refresh.RefreshTime, m_refresh.RefreshTime);
	}

	private void Refresh()
	{
		for (int i = 0; i < m_refresh.RefreshNum; i++)
		{
			NewShip();
		}
		m_refreshCount = m_refreshCount + 1;
		if (m_refreshCount >= m_refresh.RefreshCount)
		{
			CancelInvoke("Refresh");
		}
	}

	private void NewShip()
	{
		DB_Ship ship = m_ships[Random.Range(0, m_ships.Count)];
		int index = Random.Range(0, m_targetList.Count);
		GameObject obj = AssetManager.Instantiate(ship.GameAssetPath, m_targetList[index].transform);
		enemy data = obj.GetComponent<enemy>();
		data.m_targetList = m_targetList;
		data.InitShip(ship, m_refresh.HealthAddition, m_refresh.AttackAddition, index, m_refresh.PaoNum, m_refresh.PaoSpeed, m_refresh.Reload, m_refresh.PlaneNum);
		m_LiveShips.Add(obj);
		move.m_EnemyList.Add(obj);
		move.m_enemycount++;
	}

	/// <summary>
	/// Drops a sunk ship from the live ships.
	/// </summary>
	public static void DestroyEnemy(GameObject ship)
	{
		m_LiveShips.Remove(ship);
	}
}
