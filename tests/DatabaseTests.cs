/*
 * These tests check the game database through DatabaseManager.Instance after Game.Start. They
 * cover seeding from the bundled bytes, reading tables by column, level stars, ship upgrades and
 * reopening files. Finishes lists each level's Finish value in Id order, with -1 where a level is
 * not yet open.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DatabaseTests
{
	static int[] Finishes() { return DatabaseManager.Instance.GetLevel().Select(level => level.Finish).ToArray(); }

	[Fact]
	public void TheFirstStartSeedsTheDatabaseAndALaterStartKeepsWhatWasSaved()
	{
		string path = Game.Start();
		Assert.Equal("4", GameObject.Find("Main Camera/Debug").GetComponent<UILabel>().text);
		byte[] bundled = GameObject.Find("Main Camera").GetComponent<MainLogic>().m_data.bytes;
		// A fresh folder gets the bundled bytes copied in as run.bytes; a second start on the same
		// folder must keep level 1's saved 3 and the opened level 2 rather than seed the data
		// again.
		Assert.Equal(bundled, File.ReadAllBytes(Path.Combine(path, "run.bytes")));
		DatabaseManager.Instance.UpdateLevel(3, 1);

		Game.Start(path);
		Assert.Equal("4", GameObject.Find("Main Camera/Debug").GetComponent<UILabel>().text);
		Assert.Equal(new[] { 3, 0, -1, -1, -1 }, Finishes());
	}

	[Fact]
	public void TheTablesReadBackByColumnName()
	{
		Game.Start();
		DatabaseManager db = DatabaseManager.Instance;
		Assert.Equal(new[] { "shipfire", "enemydeath", "boom" }, db.GetAudio().Select(audio => audio.AudioName));
		Assert.Equal("Sound/enemydeath", db.GetAudioByName("enemydeath").Path);
		Assert.Equal(new[] { 1, 2 }, db.GetDayRefresh().Select(day => day.Day));
		Assert.Equal(2.5f, db.GetDayRefresh()[1].AttackAddition);
		Assert.Equal(new[] { "Prefab/EnemyShip/Destroyer", "Prefab/EnemyShip/Cruiser" }, db.GetAllShip().Select(ship => ship.GameAssetPath));
		Assert.Equal(new[] { 500, 1000, 2000 }, db.GetShipItemLevel().Select(item => item.Price));
		Assert.Equal(new[] { 0, -1, -1, -1, -1 }, Finishes());
	}

	[Fact]
	public void LevelStarsOnlyRiseAndOpenTheNextLevel()
	{
		Game.Start();
		DatabaseManager db = DatabaseManager.Instance;
		Assert.Equal(0, db.GetMaxFinishLevel());
		// UpdateLevel takes the value first and the level Id second; 2 on level 1 opens level 2,
		// and a later 1 must not lower it.
		db.UpdateLevel(2, 1);
		Assert.Equal(new[] { 2, 0, -1, -1, -1 }, Finishes());
		db.UpdateLevel(1, 1);
		Assert.Equal(new[] { 2, 0, -1, -1, -1 }, Finishes());
		Assert.Equal(1, db.GetMaxFinishLevel());
		// OpenAllLevel must turn each -1 into 0, and OpenAllLevel1 each 0 into 1 while leaving the
		// 2; after that the highest finished level is 5.
		db.OpenAllLevel();
		Assert.Equal(new[] { 2, 0, 0, 0, 0 }, Finishes());
		db.OpenAllLevel1();
		Assert.Equal(new[] { 2, 1, 1, 1, 1 }, Finishes());
		Assert.Equal(5, db.GetMaxFinishLevel());
		db.UpdateSql("Update Level Set Finish = 3 Where Id = 4");
		Assert.Equal(new[] { 2, 1, 1, 3, 1 }, Finishes());
	}

	[Fact]
	public void AShipItemLevelUpRaisesOnlyItsOwnColumnOfThatShip()
	{
		Game.Start();
		for (int index = 1; index <= 4; index++)
		{
			// Ship Id 2 is the second row; index 1 to 4 raises Armor, Speed, Damage and Reload in
			// turn, each to 1, and the earlier ones stay set.
			DatabaseManager.Instance.ShipItemLevelUp(2, index);
			DB_Ship ship = DatabaseManager.Instance.GetAllShip()[1];
			Assert.Equal(new[] { 1, index >= 2 ? 1 : 0, index >= 3 ? 1 : 0, index >= 4 ? 1 : 0 },
				new[] { ship.ArmorLevel, ship.SpeedLevel, ship.DamageLevel, ship.ReloadLevel });
		}
		DB_Ship other = DatabaseManager.Instance.GetAllShip()[0];
		Assert.Equal(0, other.ArmorLevel + other.SpeedLevel + other.DamageLevel + other.ReloadLevel);
	}

	[Fact]
	public void ReconnectOpensAnotherFileAndDestroyLetsInstanceReopen()
	{
		string path = Game.Start();
		DatabaseManager db = DatabaseManager.Instance;
		string copy = Path.Combine(path, "copy.bytes");
		File.WriteAllBytes(copy, GameObject.Find("Main Camera").GetComponent<MainLogic>().m_data.bytes);
		db.UpdateLevel(3, 1);
		// The copy is written before the update, so after ReConnect level 1 reads 0; Destroy drops
		// the instance, and the next Instance reopens run.bytes with its 3.
		db.ReConnect(copy);
		Assert.Equal(0, Finishes()[0]);
		db.Destroy();
		Assert.NotSame(db, DatabaseManager.Instance);
		Assert.Equal(3, Finishes()[0]);
	}
}
