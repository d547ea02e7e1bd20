/// <summary>
/// The player's shop data: the coins that gifts credit.
/// </summary>
public class UIShopData
{
	public static int Money;
}
