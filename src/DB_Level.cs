/// <summary>
/// Row of the Level table; Finish is -1 while locked, 0 when open without stars, 1 to 3 the stars
/// won.
/// </summary>
public class DB_Level
{		
	public DB_Level()
	{
	}
	
	public int Id
	{
		get; set;
	}
	
	public int Finish
	{
		get; set;
	}
}
