using UnityEngine;
using System.Collections.Generic;

public class TheWorld : MonoBehaviour
{
	public string m_strPathDataUser;
	public bool m_blsUnlocked;
	public List<string> s_ListLevelScore;
	public List<string> s_ListLevelStar;
	
	public void Init()
	{
		s_ListLevelScore=new List<string>();
		s_ListLevelStar=new List<string>();
		m_blsUnlocked=false;
		m_strPathDataUser=string.Empty;
	}
	
	/// <summary>
	/// Stars are stored as strings; int.Parse throws on a non-numeric entry. An empty list totals
	/// 0.
	/// </summary>
	public int CountTotalStar()
	{
		int total=0;
		
		for(int i=0;i<=s_ListLevelStar.Count-1;i++)
		{
			int scoreStar=int.Parse(s_ListLevelStar[i]);
			total+=scoreStar;
		}
		return total;
	}
}
