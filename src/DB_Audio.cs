/*
 * Row type that DatabaseManager's Audio queries fill, one property per column.
 */
using System;

public class DB_Audio
{		
	public DB_Audio()
	{
	}
	
	public int ID
	{
		get; set;
	}
	
	public int Type
	{
		get;set;
	}
	
	public string AudioName
	{
		get; set;
	}
	
	public string Path
	{
		get; set;
	}
}
