/*
 * The static Init builds the persistent-data paths for the high-score file and for the four
 * per-world star files; the fields stay null until Init runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThePathManager : MonoBehaviour 
{
	public static string s_strPathHighScore;
	public static List<string> s_listPathScoreAndStar;
	
	public static void Init()
	{
		s_listPathScoreAndStar=new List<string>();
		
		s_strPathHighScore =Application.persistentDataPath + "/HighScore.xml";
				
		// Index i of the list is the file for world i+1.
		s_listPathScoreAndStar.Add(Application.persistentDataPath + "/StarWorld_1.xml");
		s_listPathScoreAndStar.Add(Application.persistentDataPath + "/StarWorld_2.xml");
		s_listPathScoreAndStar.Add(Application.persistentDataPath + "/StarWorld_3.xml");
		s_listPathScoreAndStar.Add(Application.persistentDataPath + "/StarWorld_4.xml");
		Debug.Log("LOADED PATH DONE!");
	}
}
