// Stand-in for SimpleSQL's SimpleSQLManager, handing on to sqlite-net (NuGet sqlite-net-pcl).
using System.Collections.Generic;
using SQLite;

namespace SimpleSQL
{
	public class SimpleSQLManager
	{
		/// <summary>The database file that Initialize opens.</summary>
		public string dbFileName;
		SQLiteConnection mConnection;

		public void Initialize(bool overWriteIfExists)
		{
			Close();
			mConnection = new SQLiteConnection(dbFileName);
		}

		public void Close()
		{
			if (mConnection != null)
			{
				mConnection.Close();
				mConnection = null;
			}
		}

		public List<T> Query<T>(string query, params object[] args) where T : new() { return mConnection.Query<T>(query, args); }
		public int Execute(string query, params object[] args) { return mConnection.Execute(query, args); }
	}
}
