/// <summary>
/// Row type for the DayRefresh table, returned as a list by DatabaseManager.GetDayRefresh; it only
/// holds settable values and has no logic of its own.
/// </summary>
public class DB_DayRefresh
{		
	public DB_DayRefresh()
	{
	}
	
	public int Id
	{
		get; set;
	}
	
	public int Day
	{
		get; set;
	}
	
	public int PlaneNum
	{
		get; set;
	}
	
	public float PaoSpeed
	{
		get; set;
	}
	
	public int PaoNum
	{
		get; set;
	}
	
	public float Reload
	{
		get; set;
	}
	
	public float RefreshTime
	{
		get; set;
	}
	
	public int RefreshNum
	{
		get; set;
	}
	
	public int RefreshCount
	{
		get; set;
	}
	
	/// <summary>
	/// RefreshRule stays raw text here; nothing in this class parses it.
	/// </summary>
	public string RefreshRule
	{
		get; set;
	}
	
	public float HealthAddition
	{
		get; set;
	}
	
	public float AttackAddition
	{
		get; set;
	}
}
