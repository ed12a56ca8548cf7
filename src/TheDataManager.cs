/*
 * Loads and updates the saved game data kept in Main_Menu's static fields. Awake sets Instance and
 * copies each bundled TextAsset into the persistent data folder. F_LoadData reads each world's
 * level scores and stars from that world's XML file, then unlocks worlds by the star total of the
 * world before. F_LoadHighScore fills the high-score lists. F_AddHighScoreToList puts a new score
 * into those lists, keeping them in descending order.
 */
using UnityEngine;

public class TheDataManager : MonoBehaviour
{
	public TextAsset[] m_DataToCard;
	public static TheDataManager Instance;
	/// <summary>
	/// Number of worlds F_LoadData walks through; Main_Menu.m_theWorld must have at least this many
	/// entries.
	/// </summary>
	public int m_NumOfWorld=4;
	public static bool m_blsLoadedData=false;

	void Awake ()
	{
		Instance = GetComponent<TheDataManager>();
		F_WriteDataToCard();
	}

	void Start () 
	{
	}

	public void F_LoadData()
	{
			// Worlds are handled in ascending order, so world i-1's star list is already loaded
			// when world i checks its total.
			for(int i=0;i<=m_NumOfWorld-1;i++)
			{	
				// Field 0 of each record holds the level score and field 1 its star count.
				TheXmlManager.F_LoadDataXml(Main_Menu.m_theWorld[i].m_strPathDataUser,Main_Menu.m_theWorld[i].m_listLevelScore,0);	
				TheXmlManager.F_LoadDataXml(Main_Menu.m_theWorld[i].m_strPathDataUser,Main_Menu.m_theWorld[i].m_listLevelStar,1);	
				
				// WORLD 1
				if(i==0)			
				{
					Main_Menu.m_theWorld[i].m_blsUnlocked=true;
				}
				
				// WORLD 2
				
				if(i==1)
				{
					
					// If the threshold is 10 and world 1's stars add up to 10, world 2 unlocks;
					// this method only ever sets the flag to true.
					if(Main_Menu.m_theWorld[i-1].CountTotalStar()>=GameMode.m_iStarToUnlockWorld_1)
					{
						Main_Menu.m_theWorld[i].m_blsUnlocked=true;
						
					}
				}
				// WORLD 3
				
				if(i==2)
				{
					
					if(Main_Menu.m_theWorld[i-1].CountTotalStar()>=GameMode.m_iStarToUnlockWorld_2)
					{
						Main_Menu.m_theWorld[i].m_blsUnlocked=true;
						
					}
				}
				// WORLD 4
				
				if(i==3)
				{
					
					if(Main_Menu.m_theWorld[i-1].CountTotalStar()>=GameMode.m_iStarToUnlockWorld_3)
					{
						Main_Menu.m_theWorld[i].m_blsUnlocked=true;
						
					}
				}
			}
			
			
			Debug.Log("LOAD DATA TO WORLD DONE!");
	}
	
	public void F_LoadHighScore()
	{
		TheXmlManager.F_LoadDataXml(ThePathManager.s_strPathHighScore,Main_Menu.m_ThePlayerHighScore.m_listPlayerName,0);
		TheXmlManager.F_LoadDataXml(ThePathManager.s_strPathHighScore,Main_Menu.m_ThePlayerHighScore.m_listScore,1);
		TheXmlManager.F_LoadDataXml(ThePathManager.s_strPathHighScore,Main_Menu.m_ThePlayerHighScore.m_listDate,2);		
		Debug.Log("LOAD HIGH SCORE DONE !");
	}
	
	
	public void F_AddHighScoreToList(int pScore,string pPlayerName,string pDate)
	{
		// Assumes the lists are sorted by descending score; the loop leaves indexToInsert one past
		// the last entry scoring higher. For scores 50, 40, 30 and a new score of 35, it ends at
		// 2. An equal score is not higher, so a new score goes ahead of any equal ones.
		int indexToInsert=0;
		
		for(int i= 0;i<=Main_Menu.m_ThePlayerHighScore.m_listScore.Count-1;i++)
		{
			// int.Parse throws if a stored score is not numeric.
			if(pScore <int.Parse(Main_Menu.m_ThePlayerHighScore.m_listScore[i]))
			{
				indexToInsert= i+1;
			}
		}

		// A score lower than every entry gives Count, and an empty list gives 0 against a bound of
		// -1, so nothing is written in either case; the table keeps a fixed length.
		if(indexToInsert<=Main_Menu.m_ThePlayerHighScore.m_listScore.Count-1)
		{
			// Shifts entries down one place and drops the last one. With 50, 40, 30 and a new
			// score of 45 (index 1): 40 moves to slot 2, and then 45 is written into slot 1.
			for(int j=Main_Menu.m_ThePlayerHighScore.m_listScore.Count-1;j>=indexToInsert+1;j--)
			{
				Main_Menu.m_ThePlayerHighScore.m_listPlayerName[j]=Main_Menu.m_ThePlayerHighScore.m_listPlayerName[j-1];
				Main_Menu.m_ThePlayerHighScore.m_listScore[j]=Main_Menu.m_ThePlayerHighScore.m_listScore[j-1];
				Main_Menu.m_ThePlayerHighScore.m_listDate[j]=Main_Menu.m_ThePlayerHighScore.m_listDate[j-1];
			}
			
			Main_Menu.m_ThePlayerHighScore.m_listPlayerName[indexToInsert]=pPlayerName;
			
			Main_Menu.m_ThePlayerHighScore.m_listScore[indexToInsert]=pScore.ToString();
		
			Main_Menu.m_ThePlayerHighScore.m_listDate[indexToInsert]=pDate;

		}
	
		
		
	}
	
	
	
	private void F_WriteDataToCard()
	{
		// Each file is written only if it is absent, so later launches keep the saved progress.
		for(int i=0;i<=m_DataToCard.Length-1;i++)
		{
			TheXmlManager.F_WriteFileToCard(m_DataToCard[i]);
		}
	}
	
}
