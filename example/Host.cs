// The host's part, which the Unity player does for the game: it builds the scene objects that the
// scripts find by name and the blank placeholder prefabs, clips and data they load, and delivers
// the physics' trigger events. Engine scenes and art are not written; these stand in for them.
using System;
using System.IO;
using SQLite;
using UnityEngine;

public static class Host
{
	static byte[] s_Data;

	/// <summary>Starts the game's scene afresh with its saved data under dataPath, as a new run of the player.</summary>
	public static void BuildScene(string dataPath)
	{
		// The previous run quits first: its database closes and its scene goes.
		if (GameObject.Find("Main Camera")) DatabaseManager.Instance.Destroy();
		EngineLoop.Reset();
		AssetManager.ReleaseAllAsset();
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		BuildPrefabs();

		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 20, -40);
		cam.transform.eulerAngles = new Vector3(20, 0, 0);
		cam.AddComponent<Camera>();
		MainLogic main = cam.AddComponent<MainLogic>();
		main.m_debug = Child(cam, "Debug").AddComponent<UILabel>();
		main.m_data = new TextAsset(Data());
		GameObject player = Child(cam, "player");
		player.transform.position = Vector3.zero;
		player.AddComponent<move>();
		ShipRotation sway = player.AddComponent<ShipRotation>();
		sway.m_ChangePY = 0.002f;
		sway.m_ChangeRX = 0.05f;
		sway.m_ChangeRZ = 0.03f;

		GameObject root = new GameObject("UI Root");
		root.AddComponent<CheckScreen>();
		root.AddComponent<CheckQuit>();
		GameObject uiCam = Child(root, "Camera");
		uiCam.AddComponent<Camera>();
		UIViewport viewport = uiCam.AddComponent<UIViewport>();
		viewport.topLeft = new GameObject("TopLeft").transform;
		viewport.topLeft.position = cam.transform.position + cam.transform.rotation * new Vector3(-10, 5, 40);
		viewport.bottomRight = new GameObject("BottomRight").transform;
		viewport.bottomRight.position = cam.transform.position + cam.transform.rotation * new Vector3(10, -5, 40);
		Child(uiCam, "UI");

		new GameObject("Other");
		GameObject island = new GameObject("Island");
		island.tag = "Scene";
		island.AddComponent<MeshCollider>();
		GameObject rock = new GameObject("Rock");
		rock.tag = "Scene";
		rock.AddComponent<BoxCollider>();

		NewEnemy spawner = new GameObject("NewEnemy").AddComponent<NewEnemy>();
		for (int i = 0; i < 2; i++)
		{
			GameObject point = new GameObject("Waypoint" + i);
			point.transform.position = new Vector3(i == 0 ? -150 : 150, 0, 200);
			point.transform.eulerAngles = new Vector3(0, 180, 0);
			spawner.m_targetList.Add(point);
		}
	}

	/// <summary>The physics' part: other's collider enters target's trigger.</summary>
	public static void Hit(GameObject target, GameObject other)
	{
		target.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
	}

	/// <summary>A shell of the player's, named as the enemy ships tell them apart.</summary>
	public static GameObject PlayerShell(string name, int damage, bool following)
	{
		GameObject shell = new GameObject(name);
		shell.AddComponent<BoxCollider>().isTrigger = true;
		if (following) shell.AddComponent<Followpaodan>().SetDamge(damage);
		else shell.AddComponent<paodan>().SetDamge(damage);
		return shell;
	}

	static void BuildPrefabs()
	{
		UIGiftWindow giftWindow = Window<UIGiftWindow>("UIGiftWindow");
		GameObject gift = giftWindow.gameObject;
		giftWindow.m_sc = gift.GetComponent<TweenScale>();
		giftWindow.m_item1 = GiftBox(gift, "Item1");
		giftWindow.m_item2 = GiftBox(gift, "Item2");
		giftWindow.m_item3 = GiftBox(gift, "Item3");
		UIMenuWindow menu = Window<UIMenuWindow>("UIMenuWindow");
		menu.m_sc = menu.GetComponent<TweenScale>();
		UILevelWindow level = Window<UILevelWindow>("UILevelWindow");
		level.m_sc = level.GetComponent<TweenScale>();
		level.m_pt1 = Child(level.gameObject, "Pt1");
		level.m_pt2 = Child(level.gameObject, "Pt2", false);
		UIOptionWindow option = Window<UIOptionWindow>("UIOptionWindow");
		option.m_sc = option.GetComponent<TweenScale>();
		foreach (string name in new[] { "UI/UIFailWindow", "UI/UIPauseWindow", "UI/UIWinGameWindow", "EnemyShip/plane_enemy",
			"Player/big Explosion", "Player/ByPlaneAttackBig", "Player/ByPlaneAttack", "Player/boom" })
			Prefab("Prefab/" + name);
		foreach (string sound in new[] { "shipfire", "enemydeath", "boom" })
			Resources.Register("Sound/" + sound, new AudioClip { name = sound });
		foreach (string name in new[] { "Destroyer", "Cruiser" })
			EnemyShip(name);
	}

	static T Window<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject window = Prefab("Prefab/UI/" + name);
		window.AddComponent<TweenScale>().to = Vector3.zero;
		return window.AddComponent<T>();
	}

	static GameObject GiftBox(GameObject window, string name)
	{
		GameObject box = Child(window, name);
		box.AddComponent<TweenRotation>().to = new Vector3(0, 180, 0);
		box.AddComponent<BoxCollider>();
		foreach (string part in new[] { "b1", "b2", "money" })
			Child(box, part).AddComponent<UISprite>();
		Child(box, "b3").AddComponent<UITexture>().enabled = false;
		Child(box, "Label").AddComponent<UILabel>();
		return box;
	}

	static void EnemyShip(string name)
	{
		GameObject ship = Prefab("Prefab/EnemyShip/" + name);
		ship.tag = "enemy";
		ship.AddComponent<Rigidbody>().isKinematic = true;
		ship.AddComponent<BoxCollider>().isTrigger = true;
		enemy data = ship.AddComponent<enemy>();
		GameObject model = Child(ship, name);
		model.AddComponent<BoxCollider>().isTrigger = true;
		Child(model, "PlaneBirth").transform.localPosition = new Vector3(0, 2, -5);
		foreach (string side in new[] { "L", "R" })
			for (int i = 1; i <= 2; i++)
			{
				GameObject cannon = Child(model, side + i);
				cannon.transform.localPosition = new Vector3(side == "L" ? -3 : 3, 1, i * 4 - 6);
				Child(cannon, "Fire", false);
			}
		data.m_fire = Child(ship, "fire", false);
		data.m_fire.AddComponent<DestroyByTime>().enabled = false;
		data.mFire2 = Child(ship, "smoke", false);
		data.m_boom = Child(ship, "boom");
		data.m_flag1 = Child(model, "flag1");
		data.m_flag2 = Child(model, "flag2");
		data.m_paodan = Child(ship, "paodan", false);
		data.m_paodan.AddComponent<paodan>();
		data.m_paodan.AddComponent<BoxCollider>().isTrigger = true;
	}

	static GameObject Prefab(string path)
	{
		GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		Resources.Register(path, prefab);
		return prefab;
	}

	static GameObject Child(GameObject parent, string name, bool active = true)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localRotation = Quaternion.identity;
		child.SetActive(active);
		return child;
	}

	/// <summary>run.bytes as Unity imports it: the database that src/Data/run.sql makes.</summary>
	static byte[] Data()
	{
		if (s_Data != null) return s_Data;
		string file = Path.GetTempFileName();
		using (SQLiteConnection db = new SQLiteConnection(file))
			foreach (string sql in File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "run.sql")).Split(';'))
				if (sql.Trim().Length > 0) db.Execute(sql);
		s_Data = File.ReadAllBytes(file);
		File.Delete(file);
		return s_Data;
	}
}
