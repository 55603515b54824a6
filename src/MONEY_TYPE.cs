/// <summary>
/// PlayUI passes GOLD as the count of Shop.Buy, so it is 1: one unit is bought.
/// </summary>
public enum MONEY_TYPE
{
	GOLD=1
}
