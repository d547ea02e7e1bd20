/// <summary>
/// Row of the ShipItemLevel table: what raising a ship item (armor, speed, damage, reload) to a
/// level costs.
/// </summary>
public class DB_ShipItemLevel
{		
	public DB_ShipItemLevel()
	{
	}
	
	public int Id
	{
		get; set;
	}
	
	public int Level
	{
		get; set;
	}
	
	public int Price
	{
		get; set;
	}
}
