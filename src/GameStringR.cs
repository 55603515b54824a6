/*
 * Collects the text shown to the player as constants and static fields. Where a message holds a
 * '$', callers replace it with a number or name before showing it, as StartGame does with
 * needKill. The static fields, unlike the constants, can be reassigned at run time.
 */
using UnityEngine;
public class GameStringR
{
	public static string gCooling="Grenade Is Cooling...";
	public static string eCooling="Decoy Is Cooling...";
	public static string needKill="Protect SJ,Need Kill $ Zombie.";
	public const string unlock="Unlock";
	/// <summary>
	/// The purchase, shortage, upgrade-cost and map-unlock messages are in Chinese, while most
	/// others are in English.
	/// </summary>
	public static string buySuccess="购买成功, 花费了 $ 金币.";
	public static string noCoins="金币不足.";
	public const string LCoins="Coins";
	public const string LDecoy="Decoy";
	public const string LBlood="Blood";
	public const string LGrenade="Grenade";
	public const string LGloves="Gloves";
	public const string LArmor="Armor";
	public const string LAKGold="Glod AK";
	public const string LHK23Gold="Glod HK23";
	public const string equip="Equip";
	public const string equiped="Equiped";
	/// <summary>
	/// Begins with a carriage return and line feed, so the word lands on its own line when appended
	/// to other text.
	/// </summary>
	public const string buy="\r\nBuy";
	public static string upgradeLv="Upgrade To LV$";
	public static string upgradeSuccess="Successfully Upgraded To $ Level.";
	public static string upgradeLevelNeedCoins="升级到 $ 级 需要 c 金币";
	public static string LvMax="LV Maxed";
	public static string QTY="QTY:";
	public static string TJResult="1";
	public static string TJBestResult="1:";
	public static string unlockMapSuccess="成功解锁 $ 地图";
	public static string unlockAllMaps="Unlock All Maps";
	public static string getCoins="Got $ Coins";
	public static string unlockGunSuccess="Successfully Unlock $ Weapon";
	public static string invalidCode="Invalid Exchange Code";
	public static string curDefense="Defense Level:$";
	public static string upgradeToDefense="Please Upgrade Defense To $ Level.";
	public static string unlockSuccessGunAndEquiped="Successfully Unlock $,,And Equiped";
	
	/// <summary>
	/// Copied from the LCoins constant when the class initializes; reassigning fCoins or coins
	/// later leaves LCoins unchanged.
	/// </summary>
	public static string fCoins=LCoins;
	public static string fLevel="Level";
	public static string fWin="Win";
	public static string maxKills="Kills Max:";
	public static string fPass="Level";
	public const string getGift1Success="getGift1Success";
	public static string getGift2Success="Successfully Got Super Gift";
	public static string getGift3Success="Successfully Got Luxury Gift";
	
	public static string receiveCoins="Successfully Got $ Coins";
	public static string noBullets="No Bullets, Click Red Icon To Buy";
	public static string noBombs="No Grenades, Click Red Icon To Buy";
	public static string cantBuyBullet="Weapons Not Yet Unlocked Can't Buy Bullets";
	public static string maxedLevel="LV Maxed, Can't Upgrade";
	public static string coins=LCoins;
	public static string task1="Kill Zombies:$";
	public static string task2="Kill Medium Bosses:$";
	public static string task3="Kill Ultimate Bosses:$";
	public static string tjUpgradeTo="Please:Upgrade Defense To LV";
}
