/*
 * Game settings and session state held only in static fields, so any script can read them and they
 * are not tied to one instance.
 */
using UnityEngine;

public class GameMode : MonoBehaviour {
	public static string s_strDef=string.Empty;
	public static int s_iGameMode=1;					// 0: normal, 1: timer
	public static int s_iIndexOfWorld = 0;				// 0->9
	public static int s_iIndexOfLevel = 0;				// 0->63
	public static int s_iMaxLevelOfWorld = 63;
	/// <summary>
	/// GroupBlock sets this when a landed block fills the game-over row, and it then stops spawning
	/// pieces. Being static, it keeps its value across scene loads unless it is reset.
	/// </summary>
	public static bool STATUS_GAMEOVER=false;
	public static float m_FTime_Delay_Start_Game=3f;
	public static int s_iUnitScore = 1000;
	public static float s_flStar1=.22f;
	public static float s_flStar2=.52f;
	public static float s_flStar3=.83f;

	public static int m_iStarToUnlockWorld_0 = 0;
	public static int m_iStarToUnlockWorld_1 = 170;
	public static int m_iStarToUnlockWorld_2 = 160;
	public static int m_iStarToUnlockWorld_3 = 150;
}
