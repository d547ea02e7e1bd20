using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is one per process, as in the Unity player: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	/// <summary>The example's scene started afresh, with its data in the given or a new folder; its first frame has run.</summary>
	public static string Start(string dataPath = null)
	{
		dataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "seabattle-test-" + Guid.NewGuid().ToString("N"));
		Host.BuildScene(dataPath);
		EngineLoop.Frame();
		return dataPath;
	}

	/// <summary>Starts the scene and runs until the spawner's first ships are out and have started.</summary>
	public static List<GameObject> Battle()
	{
		Start();
		EngineLoop.Run(Day.RefreshTime + EngineLoop.Step);
		return move.m_EnemyList.Where(ship => ship).ToList();
	}

	public static DB_DayRefresh Day { get { return DatabaseManager.Instance.GetDayRefresh()[0]; } }

	public static DB_Ship Row(GameObject ship)
	{
		return DatabaseManager.Instance.GetAllShip().Find(row => ship.name == row.ShipName + "(Clone)");
	}

	/// <summary>Degrees between the ship's heading and the way to the point.</summary>
	public static double Angle(GameObject ship, Vector3 point)
	{
		Vector3 forward = ship.transform.rotation * Vector3.forward, to = point - ship.transform.position;
		return Math.Acos(Math.Clamp((forward.x * to.x + forward.y * to.y + forward.z * to.z) / to.magnitude, -1, 1)) * 180 / Math.PI;
	}

	/// <summary>A change of angle as -180 to 180 degrees.</summary>
	public static float Turn(float degrees) { return (degrees + 540f) % 360f - 180f; }

	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}
