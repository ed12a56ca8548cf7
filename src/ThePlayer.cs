/*
 * Holds the high-score table as three parallel string lists, where index i of each list describes
 * the same entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThePlayer : MonoBehaviour
{
	public List<string> m_listPlayerName;
	public List<string> m_listScore;
	public List<string> m_listDate;

	public void Init()
	{
		m_listPlayerName=new List<string>();
		m_listScore=new List<string>();
		m_listDate=new List<string>();
	}
}
