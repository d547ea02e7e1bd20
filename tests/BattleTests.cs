/*
 * These tests drive the battle through EngineLoop frames and check ships, shells, planes and
 * sinking against the rows of the game database. Each test starts a fresh scene through Game.Start
 * or Game.Battle, then moves time on by frames or seconds. It reads state through move's static
 * enemy list and count, GameObject.Find and the Other container. Headings are checked as angles
 * from Game.Angle and wrapped turns from Game.Turn, not as exact positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	static Transform Other { get { return GameObject.Find("Other").transform; } }
	/// <summary>
	/// Other holds spawned shells and planes; this gathers those with one name among its active
	/// descendants.
	/// </summary>
	static List<GameObject> Under(string name) { return Other.GetComponentsInChildren<Transform>().Where(t => t.gameObject.name == name).Select(t => t.gameObject).ToList(); }

	[Fact]
	public void ShipsSpawnPerTheDayRowAndSailTowardTheirWaypoint()
	{
		Game.Start();
		DB_DayRefresh day = Game.Day;
		int count = move.m_enemycount;
		// This stops one step short of the first refresh, so the count must not have moved yet;
		// the single frame that follows crosses RefreshTime and must spawn RefreshNum ships.
		EngineLoop.Run(day.RefreshTime - EngineLoop.Step);
		Assert.Equal(count, move.m_enemycount);
		EngineLoop.Frame();
		List<GameObject> ships = move.m_EnemyList.Where(ship => ship).ToList();
		Assert.Equal(day.RefreshNum, ships.Count);
		Vector3[] points = { GameObject.Find("Waypoint0").transform.position, GameObject.Find("Waypoint1").transform.position };
		GameObject first = ships[0];
		// A ship spawns on one of the two waypoints and is expected to head for the other, so the
		// target is whichever one it is not standing on.
		Vector3 target = first.transform.position.Equals(points[0]) ? points[1] : points[0];
		Assert.Contains(first.transform.position, points);
		EngineLoop.Frame();
		Vector3 at = first.transform.position;
		// The angle is taken after the ship's first frame; one more frame must move it Speed ×
		// 0.003 units to four places, e.g. 0.3 for a row with Speed 100.
		double angle = Game.Angle(first, target);
		EngineLoop.Frame();
		Assert.Equal(Game.Row(first).Speed * 0.003f, Vector3.Distance(at, first.transform.position), 4);
		// This runs through every refresh wave plus two seconds of slack; by then the ship must
		// have turned more than 5 degrees toward its target, and the count must have grown by
		// RefreshNum per wave.
		EngineLoop.Run(day.RefreshTime * day.RefreshCount + 2f);
		Assert.True(Game.Angle(first, target) < angle - 5);
		Assert.Equal(count + day.RefreshNum * day.RefreshCount, move.m_enemycount);
	}

	[Fact]
	public void AShipChasesThePlayerUntilWithin60ThenTurnsToAWaypoint()
	{
		GameObject ship = Game.Battle()[0];
		Vector3 spawn = ship.transform.position, player = GameObject.Find("Main Camera/player").transform.position;
		// This forces the chase, so within one second the heading must close on the player by more
		// than 5 degrees.
		ship.GetComponent<enemy>().ChangeToLookAtPlayer();
		double angle = Game.Angle(ship, player);
		EngineLoop.Run(1f);
		Assert.True(Game.Angle(ship, player) < angle - 5);
		// Placed 50 units away, inside the 60-unit range, and facing the player, the ship must
		// turn away within 4.5 seconds and then turn toward where it spawned.
		ship.transform.position = player + new Vector3(50, 0, 0);
		ship.transform.LookAt(player);
		EngineLoop.Run(4.5f);
		Assert.True(Game.Angle(ship, player) > 5);
		angle = Game.Angle(ship, spawn);
		EngineLoop.Run(1f);
		Assert.True(Game.Angle(ship, spawn) < angle - 5);
	}

	[Fact]
	public void AShipTouchingSceneryTurnsAwayUntilItLeavesIt()
	{
		GameObject ship = Game.Battle()[0];
		Collider rock = GameObject.Find("Rock").GetComponent<Collider>();
		// Touching the rock must turn the ship by 10 degrees over 0.2 seconds; Turn wraps the
		// difference, so a heading going from 355 to 5 gives Turn(-350) = 190 % 360 - 180 = 10.
		Host.Hit(ship, rock.gameObject);
		float heading = ship.transform.eulerAngles.y;
		EngineLoop.Run(0.2f);
		Assert.Equal(10f, Game.Turn(ship.transform.eulerAngles.y - heading), 2);
		// After it leaves the rock, the turn over the same time must be smaller, between 0.1 and 6
		// degrees either way.
		ship.SendMessage("OnTriggerExit", rock);
		heading = ship.transform.eulerAngles.y;
		EngineLoop.Run(0.2f);
		Assert.InRange(Math.Abs(Game.Turn(ship.transform.eulerAngles.y - heading)), 0.1f, 6f);
	}

	[Fact]
	public void EachShipFiresItsVolleyAtThePlayerAndLaunchesItsPlanes()
	{
		List<GameObject> ships = Game.Battle();
		DB_DayRefresh day = Game.Day;
		Vector3 player = GameObject.Find("Main Camera/player").transform.position;
		// Muzzle flashes are the children named Fire found under any transform of any ship; at
		// least one must show at some frame, and all must be off by the end.
		List<Transform> flashes = ships.SelectMany(ship => ship.transform.GetComponentsInChildren<Transform>()).Select(t => t.FindChild("Fire")).Where(t => t != null).ToList();
		HashSet<GameObject> shells = new HashSet<GameObject>();
		bool flashed = false;
		for (int i = 0; i < 545; i++)
		{
			EngineLoop.Frame();
			flashed |= flashes.Any(t => t.gameObject.activeSelf);
			// Using HashSet.Add as the filter checks each new shell exactly once, on the frame it
			// first appears under Other.
			foreach (GameObject shell in Under("enemypaodan").Where(shells.Add))
			{
				// A shell's damage must equal some ship's Damage × AttackAddition cut to an int,
				// e.g. 30 × 1.5 = 45; it must also fly level and point within 1 degree of the
				// player at its own height.
				Assert.Contains(shell.GetComponent<paodan>().GetDamge(), ships.Select(ship => (int)(Game.Row(ship).Damage * day.AttackAddition)));
				Assert.Equal(0f, (shell.transform.rotation * Vector3.forward).y, 4);
				Assert.True(Game.Angle(shell, new Vector3(player.x, shell.transform.position.y, player.z)) < 1);
				Assert.Equal("shipfire", shell.GetComponent<AudioSource>().clip.name);
			}
		}
		// Each ship must fire PaoNum shells; planes come one per ship at first and PlaneNum per
		// ship three seconds later.
		Assert.Equal(day.PaoNum * ships.Count, shells.Count);
		Assert.True(flashed);
		Assert.DoesNotContain(flashes, t => t.gameObject.activeSelf);
		Assert.Equal(ships.Count, Under("enemyplayerPlane").Count);
		EngineLoop.Run(3f);
		Assert.Equal(ships.Count * day.PlaneNum, Under("enemyplayerPlane").Count);
	}

	[Fact]
	public void PlayerShellsLowerHealthOncePerShellUntilTheShipSinks()
	{
		GameObject ship = Game.Battle()[0];
		float health = Game.Row(ship).Armor * Game.Day.HealthAddition;
		GameObject smoke = ship.transform.FindChild("smoke").gameObject, fire = ship.transform.FindChild("fire").gameObject;
		// The same 45% shell hitting twice must count only once, leaving smoke but no fire; a
		// further 30% hit must light the fire and put out the smoke.
		GameObject shell = Host.PlayerShell("playerpaodan", (int)(health * 0.45f), false);
		Host.Hit(ship, shell);
		Host.Hit(ship, shell);
		Assert.True(smoke.activeSelf && !fire.activeSelf);
		Host.Hit(ship, Host.PlayerShell("playerpaodanFollow", (int)(health * 0.3f), true));
		Assert.True(fire.activeSelf && !smoke.activeSelf);
		Host.Hit(ship, Host.PlayerShell("playerplanepaodan", 0, false));
		// This damage is the whole health less the two earlier hits and 6, so the ship stays
		// listed; the next hit must take it off the list, play enemydeath and leave a big
		// explosion.
		Host.Hit(ship, Host.PlayerShell("playerpaodan", (int)health - (int)(health * 0.45f) - (int)(health * 0.3f) - 6, true));
		Assert.Contains(ship, move.m_EnemyList);
		int afloat = move.m_enemycount;
		Host.Hit(ship, Host.PlayerShell("playerplanepaodan", 0, false));
		Assert.DoesNotContain(ship, move.m_EnemyList);
		Assert.Equal("enemydeath", ship.GetComponent<AudioSource>().clip.name);
		Assert.NotNull(GameObject.Find("big Explosion(Clone)"));
		float y = ship.transform.position.y;
		// While sinking, the ship must still exist at 14.9 seconds, be more than 1 unit lower and
		// still be counted; by 15.1 it must be gone and the count one lower.
		EngineLoop.Run(14.9f);
		Assert.True(ship && ship.transform.position.y < y - 1);
		Assert.Equal(afloat, move.m_enemycount);
		EngineLoop.Run(0.2f);
		Assert.False(ship);
		Assert.Equal(afloat - 1, move.m_enemycount);
		// The fire effect must be detached from the sunk ship, then go once DestroyByTime's m_time
		// has passed.
		Assert.True(fire && fire.transform.parent == null && fire.GetComponent<DestroyByTime>().enabled);
		EngineLoop.Run(fire.GetComponent<DestroyByTime>().m_time);
		Assert.False(fire);
	}

	[Fact]
	public void AShellFliesAtItsSpeedAndGoesAfterSixSecondsOrOnSceneryMesh()
	{
		Game.Start();
		GameObject prefab = ((GameObject)Resources.Load("Prefab/EnemyShip/Destroyer")).transform.FindChild("paodan").gameObject;
		// These are two copies of the Destroyer's shell child; only the first gets a speed ratio,
		// and one frame at 1.5 must move it 4.5 units.
		GameObject shell = AssetManager.Instantiate(prefab), other = AssetManager.Instantiate(prefab);
		shell.SetActive(true);
		other.SetActive(true);
		shell.GetComponent<paodan>().SetSpeedRatio(1.5f);
		EngineLoop.Frame();
		Vector3 at = shell.transform.position;
		EngineLoop.Frame();
		Assert.Equal(4.5f, Vector3.Distance(at, shell.transform.position), 4);
		// A shell touching the rock must stay, but one touching the island must go and spawn a
		// ByPlaneAttackBig with the boom clip at volume 0.3.
		Host.Hit(shell, GameObject.Find("Rock"));
		Host.Hit(other, GameObject.Find("Island"));
		EngineLoop.Frame();
		Assert.True(shell);
		Assert.False(other);
		AudioSource boom = GameObject.Find("ByPlaneAttackBig(Clone)").GetComponent<AudioSource>();
		Assert.True(boom.clip.name == "boom" && boom.volume == 0.3f);
		// The surviving shell must outlast 5.9 more seconds and be gone 0.1 seconds after that.
		EngineLoop.Run(5.9f);
		Assert.True(shell);
		EngineLoop.Run(0.1f);
		Assert.False(shell);
	}
}
