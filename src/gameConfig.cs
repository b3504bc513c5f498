using UnityEngine;

/// <summary>
/// The game's settings and the player's stats as statics; playerConfig and topUI load the stats from
/// the save.
/// </summary>
public class gameConfig {
	public static int Vit;
	public static int level;
	public static int exp;
	public static int maxExp;
	public static int money;
	public static float mood_num;
	public static int t_year;
	public static int t_month;
	public static int t_day;
	public static bool musicClose;

	// This is the desktop build.
	public static bool web = true;
	public static bool windows = true;
	public static bool debugMode = false;
	// In hundredths: 100 shows as "Ver 1".
	public static int ver = 100;
}
