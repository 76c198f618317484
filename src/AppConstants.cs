/*
 * Holds compile-time constants: per-level score thresholds, preference key names and store item
 * identifiers. The class keeps no instance state, and callers read the constants through the type
 * name.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {

	/// <summary>
	/// Thresholds rise strictly from 1 at level 1 to 40 at level 10. The step is 1 up to level 4
	/// and widens after that.
	/// </summary>
	public const int LEVEL_1_THRESHOLD_SCORE = 1;
	public const int LEVEL_2_THRESHOLD_SCORE = 2;
	public const int LEVEL_3_THRESHOLD_SCORE = 3;
	public const int LEVEL_4_THRESHOLD_SCORE = 4;
	public const int LEVEL_5_THRESHOLD_SCORE = 6;
	public const int LEVEL_6_THRESHOLD_SCORE = 8;
	public const int LEVEL_7_THRESHOLD_SCORE = 16;
	public const int LEVEL_8_THRESHOLD_SCORE = 20;
	public const int LEVEL_9_THRESHOLD_SCORE = 30;
	public const int LEVEL_10_THRESHOLD_SCORE = 40;

	public const string IS_FIRST_TIME = "isFirstTime";
	public const string RATING_DIALOG = "rating_dialog";
	/// <summary>
	/// The same literal is written by GameManager.remove_ads and read by MainMenuUI through
	/// PlayerPrefsX, which stores it as 1 or 0.
	/// </summary>
	public const string REMOVE_ADS = "cts_unlock_remove_ads";
	public const string TRACK_COUNTER_STRING = "trackcounter";
	public const string Moneyprefix = "Money";
	public const string Fuelvalue = "Fuelvalue";
	public const string WheelValue = "WheelValue";
	public const string EnginValue = "EnginValue";
	public const string requestDataString = "bull_unlock_remove_ads";

	public const string BUY_200_COINS = "buy_200_coins";
	public const string BUY_300_COINS = "buy_300_coins";
	public const string BUY_500_COINS = "buy_500_coins";
	public const string BUY_1000_COINS = "buy_1000_coins";
	public const string BUY_THIRD_TYRE = "BUY_THIRD_TYRE";
	public const string BUY_FOTH_TYRE = "BUY_FOTH_TYRE";
	public const string THIRD_TYRE = "THIRD_TYR";
	public const string FOTH_TYRE = "FOTH_TYRE";
	public const string SECONDCAR = "SECONDCAR";
	public const string THIRDCAR = "THIRDCAR";

	/// <summary>
	/// Its only entry is the remove-ads key, the same string as REMOVE_ADS.
	/// </summary>
	public static string[] productList = new string[] { "cts_unlock_remove_ads" };
}
