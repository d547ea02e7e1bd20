/*
 * Lazily created singleton around one SimpleSQLManager connection to a SQLite file. On creation it
 * picks the file: an external copy if one exists or can be written from bundled bytes, otherwise a
 * copy under the persistent data path. Typed queries then return table rows as DB_ objects, and
 * update methods change level progress and ship upgrades. Destroy closes the connection and clears
 * the singleton, so the next Instance access builds a new one.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleSQL;
using System.IO;

public class DatabaseManager {
	private SimpleSQLManager sqlManager;
	private static DatabaseManager mInstance;

	public DatabaseManager()
	{
		// The constructor sets mInstance itself, so calling new directly also replaces the
		// singleton.
		mInstance = this;
		Initialize();
	}
	
	public static DatabaseManager Instance
	{
		get
		{ 
			if (mInstance == null)
			{
				mInstance = new DatabaseManager();
			}
			
			return mInstance;
		}
	}
	
	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public void Initialize()
	{
		sqlManager = new SimpleSQLManager();
				string externalFile = "/sdcard/Android/data/com.AURORA.UltimateSeaBattle3D/files/run.bytes";
				string externalFolder = "/sdcard/Android/data/com.AURORA.UltimateSeaBattle3D/files";
				// The bundled database bytes come from MainLogic.m_data on the object named "Main
				// Camera", so that object must be in the scene; each branch writes a step number
				// from 1 to 4 into m_debug.
				if (!File.Exists(externalFile))
				{
					GameObject.Find ("Main Camera").GetComponent<MainLogic>().m_debug.text="1";
					TextAsset txt =  GameObject.Find ("Main Camera").GetComponent<MainLogic>().m_data;
					// The external copy is written only when its folder already exists; otherwise
					// the external file stays missing and the persistent path is used.
					if (Directory.Exists(externalFolder))
					{
						File.WriteAllBytes(externalFile, txt.bytes);
					}
				}
				
				string persistentFile = Application.persistentDataPath + "/run.bytes";
				// An existing external file is opened as is and never overwritten, so its stored
				// progress carries across runs.
				if (File.Exists(externalFile))
				{
					GameObject.Find ("Main Camera").GetComponent<MainLogic>().m_debug.text="2";
					sqlManager.dbFileName = externalFile;
					sqlManager.Initialize(false);
				}
				else
				{
					// The persistent copy is written only once; later runs reuse it.
					if (!File.Exists(persistentFile))
					{
						GameObject.Find ("Main Camera").GetComponent<MainLogic>().m_debug.text="3";
						TextAsset txt =  GameObject.Find ("Main Camera").GetComponent<MainLogic>().m_data;
						File.WriteAllBytes(persistentFile, txt.bytes);
					}
					if (File.Exists(persistentFile))
					{
						GameObject.Find ("Main Camera").GetComponent<MainLogic>().m_debug.text="4";
						sqlManager.dbFileName = persistentFile;
						sqlManager.Initialize(false);
					}
				}
	}
	
	/// <summary>
	/// Points the same manager at another database file and initializes it again.
	/// </summary>
	public void ReConnect(string path)
	{
		sqlManager.dbFileName = path;
		sqlManager.Initialize(false);
	}
	
	public void Destroy()
	{
		// Once cleared, the next Instance access constructs and initializes a fresh manager.
		mInstance = null;
		Close();
		Debug.Log("DatabaseMananger close");
	}
	
	// Core Methods
	public SimpleSQLManager GetSqlite()
	{
		return sqlManager;
	}
	
	/// <summary>
	/// Close this instance.
	/// </summary>
	private void Close()
	{
		if (sqlManager != null)
		{
			//Close this datbase connection
			sqlManager.Close();
			sqlManager = null;
		}
	}
	
	
	public List<DB_Audio> GetAudio()
	{
		string sql = "SELECT * FROM Audio";
		return sqlManager.Query<DB_Audio>(sql);
	}
	
	
	public DB_Audio GetAudioByName(string name)
	{
		// A name with no matching row leaves the list empty, and reading index 0 then throws.
		string sql = "SELECT * FROM Audio WHERE AudioName = ?";
		List<DB_Audio> dbLists = sqlManager.Query<DB_Audio>(sql, name);
		return dbLists[0];
	}
	
	public List<DB_DayRefresh> GetDayRefresh()
	{
		string sql = "SELECT * FROM DayRefresh";
		return sqlManager.Query<DB_DayRefresh>(sql);
	}
	
	public List<DB_Ship> GetAllShip()
	{
		string sql = "SELECT * FROM Ship";
		return sqlManager.Query<DB_Ship>(sql);
	}
	
	
	public List<DB_ShipItemLevel> GetShipItemLevel()
	{
		string sql = "SELECT * FROM ShipItemLevel";
		return sqlManager.Query<DB_ShipItemLevel>(sql);
	}
	
	public List<DB_Level> GetLevel()
	{
		string sql = "SELECT * FROM Level";
		return sqlManager.Query<DB_Level>(sql);
	}
	
	public void UpdateLevel(int star, int level)
	{
		// Finish only rises: with Finish 2, star 3 stores 3 and star 1 keeps 2. Then the next Id
		// moves from -1 to 0, opening it.
		string sql = "Update Level Set Finish = ? Where Finish < ? AND Id = ?";
		sqlManager.Execute(sql, star, star, level);
		//解锁后面的关卡
		string sql1 = "Update Level Set Finish = 0 Where Finish = -1 AND Id = ?";
		sqlManager.Execute(sql1, level + 1);
	}
	
	public int GetMaxFinishLevel()
	{
		
		// Returns the highest Id with at least one star, or 0 when no level has Finish above 0.
		string sql = "Select * From Level Where Finish > 0 Order By Id Desc Limit 1";
		List<DB_Level>  dbLists = sqlManager.Query<DB_Level>(sql);
		if (dbLists.Count > 0)
		{
			return dbLists[0].Id;
		}
		return 0;
	}
	
	public void OpenAllLevel()
	{
		// Opens every level whose Finish is negative by setting it to 0.
		string sql = "Update Level Set Finish = 0 WHERE Finish < 0";
		sqlManager.Execute(sql);
	}
	
	public void OpenAllLevel1()
	{
		// Sets Finish to 1 for every level below 1, including locked ones.
		string sql = "Update Level Set Finish = 1 WHERE Finish < 1";
		sqlManager.Execute(sql);
	}
	
	/// <summary>
	/// Runs the given SQL text as written, with no parameters.
	/// </summary>
	public void UpdateSql(string sql)
	{
		sqlManager.Execute(sql);
	}

	public void ShipItemLevelUp(int id, int index)
	{
		string sql = string.Empty;
		// For example, id 3 with index 2 raises ship 3's SpeedLevel by one; an index outside 1 to
		// 4 leaves sql empty.
		if (index == 1)
		{
			sql = "Update ship Set ArmorLevel = ArmorLevel + 1 Where shipid = ?";
		}
		else if (index == 2)
		{
			sql = "Update ship Set SpeedLevel = SpeedLevel + 1 Where shipid = ?";
		}
		else if (index == 3)
		{
			sql = "Update ship Set DamageLevel = DamageLevel + 1 Where shipid = ?";
		}
		else if (index == 4)
		{
			sql = "Update ship Set ReloadLevel = ReloadLevel + 1 Where shipid = ?";
		}
		sqlManager.Execute(sql, id);
	}
}
