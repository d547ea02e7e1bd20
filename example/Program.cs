// The example: starts the game's scene, plays the user's part and prints what happens.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.BuildScene(Path.Combine(Path.GetTempPath(), "seabattle-example"));
		EngineLoop.Frame();
		Console.WriteLine("menu shown: " + (GameObject.Find("UI Root/Camera/UI/UIMenuWindow(Clone)") != null));
		Console.WriteLine("UI Root scale on " + Screen.width + "x" + Screen.height + ": " + GameObject.Find("UI Root").transform.localScale);
		Console.WriteLine("database: debug label " + GameObject.Find("Main Camera/Debug").GetComponent<UILabel>().text);
		Console.WriteLine("UI viewport: " + GameObject.Find("UI Root/Camera").GetComponent<Camera>().rect);

		Console.WriteLine("Escape:");
		Input.Press(KeyCode.Escape);
		EngineLoop.Frame();

		UIGift.Instance.Show();
		EngineLoop.Frame();
		GameObject box = UIGift.Instance.ui.m_item2;
		int money = UIShopData.Money;
		UIGift.Instance.ui.gameObject.SendMessage("GetItemGift", box);
		EngineLoop.Run(2f);
		Console.WriteLine("gift: picked box shows " + box.transform.FindChild("Label").GetComponent<UILabel>().text
			+ ", money +" + (UIShopData.Money - money) + ", box 1 shows "
			+ UIGift.Instance.ui.m_item1.transform.FindChild("Label").GetComponent<UILabel>().text);
		EngineLoop.Run(5.5f);
		Console.WriteLine("gift window gone: " + (UIGift.Instance.ui == null));

		UILevel.Instance.Show();
		UIOption.Instance.Show();
		UIMenu.Instance.Hide();
		EngineLoop.Frame();
		Console.WriteLine("level and option windows: " + (UILevel.Instance.ui != null) + ", " + (UIOption.Instance.ui != null));
		UILevel.Instance.Hide();
		UIOption.Instance.Hide();
		EngineLoop.Run(2.5f);
		Console.WriteLine("windows closed: " + (UILevel.Instance.ui == null && UIOption.Instance.ui == null && UIMenu.Instance.ui == null));

		Console.WriteLine("battle: " + move.m_EnemyList.Count + " enemy ships, " + move.m_enemycount + " afloat");
		EngineLoop.Run(10f);
		Transform other = GameObject.Find("Other").transform;
		Console.WriteLine("under Other: " + string.Join(", ", other.GetComponentsInChildren<Transform>().Where(t => t.parent == other).Select(t => t.gameObject.name)));
		GameObject ship = move.m_EnemyList[0];
		for (int hits = 1; move.m_EnemyList.Contains(ship); hits++)
		{
			Host.Hit(ship, Host.PlayerShell("playerpaodan", 60, false));
			EngineLoop.Frame();
			Console.WriteLine("hit " + hits + ": smoke " + ship.transform.FindChild("smoke").gameObject.activeSelf
				+ ", fire " + ship.transform.FindChild("fire").gameObject.activeSelf);
		}
		Console.WriteLine("sunk: " + move.m_EnemyList.Count + " in the list, " + move.m_enemycount + " afloat");
		EngineLoop.Run(15.5f);
		Console.WriteLine("15 s later: ship gone " + (ship == null) + ", " + move.m_enemycount + " afloat");

		GameObject shell = AssetManager.Instantiate(((GameObject)Resources.Load("Prefab/EnemyShip/Destroyer")).transform.FindChild("paodan").gameObject);
		shell.SetActive(true);
		EngineLoop.Frame();
		Host.Hit(shell, GameObject.Find("Island"));
		EngineLoop.Frame();
		Console.WriteLine("shell into the island: gone " + (shell == null));
		DatabaseManager.Instance.Destroy();
	}
}
