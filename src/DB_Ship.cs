/// <summary>
/// Row type for the Ship table, read by DatabaseManager.GetAllShip; ShipItemLevelUp raises the
/// level columns in the database, not in these objects, so rows read earlier keep their old levels
/// until queried again.
/// </summary>
public class DB_Ship
{		
	public DB_Ship()
	{
	}
	
	public int ShipId
	{
		get; set;
	}
	
	public string ShipName
	{
		get; set;
	}
	
	public int Num
	{
		get; set;
	}
	
	public float PaoSpeed
	{
		get; set;
	}
	
	public int PaoKouNum
	{
		get; set;
	}
	
	public int Armor
	{
		get; set;
	}
	
	/// <summary>
	/// ShipItemLevelUp raises ArmorLevel for index 1, SpeedLevel for 2, DamageLevel for 3 and
	/// ReloadLevel for 4.
	/// </summary>
	public int ArmorLevel
	{
		get; set;
	}
	
	public int Speed
	{
		get; set;
	}
	
	public int SpeedLevel
	{
		get; set;
	}
	
	public int Damage
	{
		get; set;
	}
	
	public int DamageLevel
	{
		get; set;
	}
	
	public float Reload
	{
		get; set;
	}
	
	public int ReloadLevel
	{
		get; set;
	}
	
	public int Bullet
	{
		get; set;
	}
	
	public int Plane
	{
		get; set;
	}
	
	public int Fish
	{
		get; set;
	}
	
	public int Missile
	{
		get; set;
	}
	
	public int God
	{
		get; set;
	}
	
	public int Price
	{
		get; set;
	}
	
	public int Level
	{
		get; set;
	}
	
	public string AssetPath
	{
		get; set;
	}
	
	public string GameAssetPath
	{
		get; set;
	}
}
