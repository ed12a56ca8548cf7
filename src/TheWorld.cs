/*
 * Holds one world's saved progress: its data path, its unlock flag, and parallel per-level score
 * and star lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class TheWorld : MonoBehaviour
{
	public string m_strPathDataUser;
	public bool m_blsUnlocked;
	public List<string> m_listLevelScore;
	public List<string> m_listLevelStar;
	
	public void Init()
	{
		m_listLevelScore=new List<string>();
		m_listLevelStar=new List<string>();
		m_blsUnlocked=false;
		m_strPathDataUser=string.Empty;
	}
	
	public int CountTotalStar()
	{
		int total=0;
		
		for(int i=0;i<=m_listLevelStar.Count-1;i++)
		{
			// Stars are stored as text and parsed one by one, so a non-numeric entry throws; an
			// empty list gives 0.
			total+=int.Parse(m_listLevelStar[i]);
		}
		return total;
	}
}
