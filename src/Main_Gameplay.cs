/*
 * Runs one falling-block gameplay scene, in classic mode (GameMode.s_iGameMode 0, chasing a best
 * score) or arcade mode (chasing a target score for a world and level). Start reads the mode, sets
 * up the HUD and line sensors, and after a start delay spawns the first piece. Update then runs
 * the countdown, swipe input in touch mode, the clock and the animated score. Pieces are spawned
 * in a fixed cycle through obj_GroupBlock, and button or swipe handlers forward moves to the
 * current piece in PLAYER. The game ends through F_GAME_OVER or F_GAME_WINNER, and both act only
 * while m_bAllowContinueGame is still true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Start sets this from the "controler" preference: "touching" selects typeTouch and any other
/// value selects typeButton.
/// </summary>
public enum GAMECONTROLER 
{
	typeButton,
	typeTouch
}
public class Main_Gameplay : MonoBehaviour {
	
	/// <summary>
	/// Only the first PLAY_HEIGHT line sensors are scanned by F_UpdateLimitArray.
	/// </summary>
	public int PLAY_HEIGHT=20;
	public int PLAY_WIDTH=10;
	public float fl_SpeedToGroupBlockGoDown=0.5f;
	public float fl_TimeDelayToBornGroupBlock=0.5f;
	/// <summary>
	/// Holds, for each column index (rounded block x), the rounded y of a stored block in that
	/// column, or 0 when it has none; it is rebuilt by F_UpdateLimitArray.
	/// </summary>
	public int[] ar_LimitGround=new int[11];
	public bool bl_DestroyFormRight=true;
	public int m_iLevelOfClassic=1;
	public int m_iSetScoreBlock=50;
	public int m_iSetScoreLine=200;
	public bool m_bAllowContinueGame=true;
	public float m_fSetWaitTomoveFast=0.5f;
	public GAMECONTROLER m_eGameControler;
	private float m_fTimeDelayStartingGame;
	
	#region Var Game Element
	public GameObject PLAYER;
	public GameObject [] obj_GroupBlock;
	public Transform[] tran_Poision;
	public List<LineSensor> List_LineSensor=new List<LineSensor>();
	public int int_AddLine=0;
	public bool bl_WIN=false;
	public bool bl_LOSE=false;
	public int int_IndewRemoveArr=0;
	public GameObject obj_BlockExplotion;
	private Transform Tran_GroupBlock;
	#endregion
	public int m_iScore =0;
	private int m_iBestScore=0;
	public Image m_imaStar1;
	public Image m_imaStar2;
	public Image m_imaStar3;
	public int m_iTagetScore=0;
	
	private int m_iStar=0;
	public GameObject m_objScreenPause;
	public GameObject m_objScreenWin;
	public GameObject m_objScreenWinArcade;
	public GameObject m_objScreenLose;
	private bool m_bAllowCountTimeTomoveFast;
	public bool m_bMoveFast;
	private float m_fWaitTomoveFast;
	public GameObject m_objTextContent;
	public int m_iLineTGetScore;
	public GameObject m_objMoveLeft,m_objMoveRight,m_objMoveRotation,m_objMoveDown,m_objTutorial;
	public Text m_txtTextDelay;
	void Awake(){
		GoogleAnalytics.StartTracking();

	}
	
	/// <summary>
	/// Static, so the count carries over scene reloads; starting at 1, it reaches 5 on every fourth
	/// Start, which shows an interstitial and resets it to 1.
	/// </summary>
	private static int m_iCountAds=1;
	void Start () {
		m_iCountAds++;
		if(m_iCountAds==5)
		{
			MainAds.Quangcao_Interstitial();
			m_iCountAds=1;
		}
		m_fWaitTomoveFast=m_fSetWaitTomoveFast;
		Debug.Log(GameMode.s_iIndexOfWorld +"/"+ GameMode.s_iIndexOfLevel);
		// The int overload of Random.Range excludes its maximum, so the start index is 0 to
		// Length-3; F_BornGroupBlock increments it before its first spawn.
		m_iIndexOfGroup=UnityEngine.Random.Range(0,obj_GroupBlock.Length-2);
		if(GameMode.s_iGameMode==0)
		{
			m_iLevelOfClassic=0;
			Destroy(m_imaStar1.gameObject);
			Destroy(m_imaStar2.gameObject);
			Destroy(m_imaStar3.gameObject);
			// Seeding a zero best score with 1000 also keeps the divisor in F_ShowBar above zero
			// in classic mode.
			if(PlayerPrefs.GetInt("bestscore")==0)
			{
				PlayerPrefs.SetInt("bestscore",1000);
			}
			m_txtBest.text="Best: "+ PlayerPrefs.GetInt("bestscore");
		}
		else
		{
			m_iLevelOfClassic=GameMode.s_iIndexOfLevel;
			// Example: level index 2, unit score 100 and world index 1 give a target of 3*100*2 =
			// 600.
			m_iTagetScore=(GameMode.s_iIndexOfLevel+1)* GameMode.s_iUnitScore*(LevelSelection.s_iIndexOfWorldToLoad+1);
			m_txtBest.text="Target: "+ m_iTagetScore;
			m_txtLevel.text="Level: "+GameMode.s_iIndexOfLevel;
		}
		
		GameMode.STATUS_GAMEOVER=false;
		F_ResizeText();
		Time.timeScale=1;
		Tran_GroupBlock=GameObject.Find("GroupBlock").transform;
		// A missing "LineSensor (i)" makes Find return null, so GetComponent throws and the loop
		// stops at the first gap; the list index therefore equals the sensor's number, which
		// F_UpdateArrDestroy relies on when it indexes by row y.
		for(int i=0;i<=50;i++)
		{
			try {
				List_LineSensor.Add(GameObject.Find("LineSensor ("+i+")").GetComponent<LineSensor>());
				List_LineSensor[i].obj_EffExploition=obj_BlockExplotion;		
			}catch (Exception) {
				break;
			}
		}
		// Start and F_Wait read the same delay, so the countdown text reaches zero roughly when
		// the first piece appears.
		m_fTimeDelayStartingGame=GameMode.m_FTime_Delay_Start_Game;
		StartCoroutine(F_Wait(GameMode.m_FTime_Delay_Start_Game));
		if(GameMode.s_iGameMode==0)
		{
			
			GoogleAnalytics.Client.SendScreenHit("[Gameplay], BestScore: "+ PlayerPrefs.GetInt("bestscore")+" | MODE: CLASSIC -- Level:  "+(m_iLevelOfClassic +1));
			GoogleAnalytics.Client.Send();	
		}
		else
		{
			GoogleAnalytics.Client.SendScreenHit("[Gameplay] MODE: ARCADE -- Level:  "+GameMode.s_iIndexOfLevel);
			GoogleAnalytics.Client.Send();	
		}
		if(PlayerPrefs.GetString("controler")=="touching")
		{
			m_eGameControler=GAMECONTROLER.typeTouch;
			m_objMoveLeft.SetActive(false);
			m_objMoveRight.SetActive(false);
			m_objMoveRotation.SetActive(false);
			m_objMoveDown.SetActive(false);
			// Time is frozen while the touch tutorial shows, so the scaled WaitForSeconds in
			// F_Wait and the countdown both hold until CloseTutorial restores timeScale to 1.
			Time.timeScale=0;
			m_objTutorial.SetActive(true);
			
		}
		else	
		{
			m_eGameControler=GAMECONTROLER.typeButton;
		}
	}
	IEnumerator F_Wait(float _time)
	{
		yield return new WaitForSeconds(_time);
		F_BornGroupBlock();
	}
	#region Count Time Delay
	/// <summary>
	/// Counts the start delay down each frame and shows its whole-second part, then "GO!" below 1
	/// and hides the text at zero. Example: 2.7 left shows "2" and 0.8 left shows "GO!".
	/// </summary>
	private void F_ShowTimeDelay()
	{
		if(m_bAllowContinueGame)
		{
			if(m_fTimeDelayStartingGame>0)
			{
				m_fTimeDelayStartingGame-=Time.deltaTime;
				if(m_fTimeDelayStartingGame <1)
				{
				m_txtTextDelay.text="GO!";
				}
				else
				{
					m_txtTextDelay.text=((int)m_fTimeDelayStartingGame).ToString();
				}
			}
			else
			{
				m_txtTextDelay.gameObject.SetActive(false);
			}
		}
	}
	#endregion
	#region Born Group Block
	private int m_iIndexOfGroup=0;
	public GameObject obj_NextGroup;
	/// <summary>
	/// Does nothing after a loss or once the game has ended. The index wraps to 0 after the last
	/// prefab, and the preview under obj_NextGroup always shows the piece that follows in the same
	/// cycle.
	/// </summary>
	public void F_BornGroupBlock()
	{
		if(!bl_LOSE && m_bAllowContinueGame)
		{
			m_iIndexOfGroup++;
			if(m_iIndexOfGroup==obj_GroupBlock.Length)
			{
				m_iIndexOfGroup=0;
			}
			// The maximum is excluded here too, so the last spawn point in tran_Poision is never
			// picked.
			int _pos=UnityEngine.Random.Range(0,tran_Poision.Length-1);
			PLAYER=Instantiate(obj_GroupBlock[m_iIndexOfGroup],tran_Poision[_pos].position,Quaternion.identity);
			PLAYER.transform.parent=Tran_GroupBlock;
			// Checks that an "icon" preview exists, then destroys child 0 as the old preview
			// before adding the new one.
			if(obj_NextGroup.transform.FindChild("icon"))
			{
				Destroy(obj_NextGroup.transform.GetChild(0).gameObject);
			}
			GameObject _preview=null;
			if(m_iIndexOfGroup==obj_GroupBlock.Length-1)
			{
				_preview=Instantiate(obj_GroupBlock[0]);	
			}
			else
            {
				_preview=Instantiate(obj_GroupBlock[m_iIndexOfGroup+1]);	
			}
			_preview.name="icon";
			// The preview copy loses its GroupBlock component and is placed at the local origin of
			// obj_NextGroup.
			Destroy(_preview.GetComponent<GroupBlock>());
			_preview.transform.SetParent(obj_NextGroup.transform);
			_preview.transform.localPosition=Vector3.zero;
		}
	}
	#endregion
	#region  Touch Screen
	private Vector3 m_vOldPosition,m_vNewPosition;
	#endregion
	#region Time Of GameMode
	private float fl_Timer=0.0f;
	public Text txt_Timer;
	#endregion
	// Update is called once per frame
	void Update () {
		F_ShowTimeDelay();
		// Swipes are read in touch mode, where the move buttons are hidden.
		if(m_eGameControler==GAMECONTROLER.typeTouch)
		{
			F_Input();
		}
		F_Timer();
		F_GetScore();
	}
	/// <summary>
	/// Undoes the freeze set in Start for touch mode.
	/// </summary>
	public void CloseTutorial()
	{
		m_objTutorial.SetActive(false);
		Time.timeScale=1;
	}
	public Text m_txtLevel;
	public Text m_txtTime;
	public Text m_txtBest;
	public Text m_txtScore;
	public Text m_txtPauTitle;
	public Text m_txtPauResume;
	public Text m_txtPauMenu;
	public Text m_txtPauReplay;
	public Text m_txtWinTitle;
	public Text m_txtWinScore;
	public Text m_txtWinBest;
	public Text m_txtWinReplay;
	public Text m_txtWinMenu;
	public Text m_txtWinTime;
	public Text m_txtWinLevel;
	public Text m_txtWinAcTitle;
	public Text m_txtWinACScore;
	public Text m_txtWinAcReplay;
	public Text m_txtWinAcMenu;
	public Text m_txtWinAcContinue;
	public Text m_txtWinAcTime;
	public Text m_txtWinAcLevel;
	public Text m_txtGOTitle;
	public Text m_txtGOReplay;
	public Text m_txtGOMenu;
	public Text m_txtGOLike;
	public Text m_txtPlayNow;
	
	/// <summary>
	/// Classic mode stores a new best score and saves the high score list in three columns (names
	/// 0, scores 1, dates 2). Arcade mode grades the score bar fill into stars and treats a fill
	/// below the one-star threshold as a loss. The guard flag makes every call after the first do
	/// nothing.
	/// </summary>
	public void F_GAME_WINNER()
	{
		if(m_bAllowContinueGame)
		{
			m_bAllowContinueGame=false;
			if(GameMode.s_iGameMode==0)
			{
				
				AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Winner,1);
				m_objScreenWin.SetActive(true);
				m_txtWinScore.text="Score: "+m_iScore;
				if(m_iScore>PlayerPrefs.GetInt("bestscore"))
				{
					PlayerPrefs.SetInt("bestscore",m_iScore);
					PlayerPrefs.Save();
				}
				m_txtWinBest.text="Best: "+ PlayerPrefs.GetInt("bestscore");
				GoogleAnalytics.Client.SendEventHit("CLASSIC"," Player Name: "+PlayerPrefs.GetString("playername")+" | Level: "+(m_iLevelOfClassic +1),string.Empty,-1,false);

				m_txtWinTime.text="Time: "+m_txtTime.text;
				m_txtWinLevel.text=m_txtLevel.text;
                TheDataManager.Instance.F_AddHighScoreToList(m_iScore, PlayerPrefs.GetString("playername"), DateTime.Now.ToString("dd/MM/yyyy"));
				TheXmlManager.F_SaveDataXml(ThePathManager.s_strPathHighScore, Main_Menu.m_ThePlayerHighScore.m_listPlayerName,0);
				TheXmlManager.F_SaveDataXml(ThePathManager.s_strPathHighScore, Main_Menu.m_ThePlayerHighScore.m_listScore,1);
				TheXmlManager.F_SaveDataXml(ThePathManager.s_strPathHighScore, Main_Menu.m_ThePlayerHighScore.m_listDate,2);
			}
			else 
			{
				float _fill=m_iBarScore.fillAmount;

				if(_fill<GameMode.s_flStar1)
				{
					AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Loser,1);
					AudioManager.m_AudioManager_Music.F_VolumeIsZero();
					m_iStar=0;
					m_objScreenLose.SetActive(true);
					GoogleAnalytics.Client.SendEventHit("ARCADE LOSE"," Player Name: "+PlayerPrefs.GetString("playername")+" World: "+ GameMode.s_iIndexOfWorld+" | Level: "+(GameMode.s_iIndexOfLevel+1),string.Empty,-1,false);
				}
				else
				{
					AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Winner,1);
					AudioManager.m_AudioManager_Music.F_VolumeIsZero();
					
					if(_fill >=GameMode.s_flStar1 && _fill <GameMode.s_flStar2)
					{
						m_iStar=1;
					}
					else if(_fill >=GameMode.s_flStar2 && _fill <GameMode.s_flStar3)
					{
						m_iStar=2;
					}
					else
					{
						m_iStar=3;
					}
					GoogleAnalytics.Client.SendEventHit("ARCADE WIN"," Player Name: "+PlayerPrefs.GetString("playername")+"| World: "+ GameMode.s_iIndexOfWorld+" | Level: "+(GameMode.s_iIndexOfLevel+1)+" | Star: "+m_iStar,string.Empty,-1,false);

					m_objScreenWinArcade.SetActive(true);
					m_txtWinAcTime.text="Time: "+m_txtTime.text;
					m_txtWinAcLevel.text=m_txtLevel.text;
					m_txtWinACScore.text="Score: "+m_iScore;
					StartCoroutine(ShowStarWinner(0.5f));
					// The stars and score for this level are kept only when the score beats the stored one.
					if(m_iScore>int.Parse(Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_listLevelScore[GameMode.s_iIndexOfLevel]))
					{
						Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_listLevelStar[GameMode.s_iIndexOfLevel]=m_iStar.ToString();
						Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_listLevelScore[GameMode.s_iIndexOfLevel]=m_iScore.ToString();
						TheXmlManager.F_SaveDataXml(Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_strPathDataUser,Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_listLevelScore,0);
						TheXmlManager.F_SaveDataXml(Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_strPathDataUser,Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_listLevelStar,1);
					}
				}
			}
		}
	}
	/// <summary>
	/// Greys out and shrinks every star first, then grows them one per pTime and whites the first
	/// m_iStar of them. Example: m_iStar 2 turns stars 0 and 1 white and leaves star 2 grey.
	/// </summary>
	IEnumerator ShowStarWinner(float pTime){
		for(int i=0;i<=m_arrrayStarWinner.Length-1;i++)
		{
			m_arrrayStarWinner[i].GetComponent<Image>().color=Color.gray;
			m_arrrayStarWinner[i].transform.localScale=new Vector3(.5f,.5f,.5f);
		}
		for(int i=0;i<=m_arrrayStarWinner.Length-1;i++)
		{
			yield return new WaitForSeconds(pTime);
			m_arrrayStarWinner[i].transform.localScale=Vector3.one;
			if(i<=m_iStar-1)
			{
				m_arrrayStarWinner[i].GetComponent<Image>().color=Color.white;
			}
			else
			{
				m_arrrayStarWinner[i].GetComponent<Image>().color=Color.gray;

			}
		}
	}
	#region Action With Score
	/// <summary>
	/// Shown score; it eases toward m_iScore and drives the score text and the bar.
	/// </summary>
	private float m_fScoreToCompare=0;
	
	/// <summary>
	/// Each frame it closes 5.5*deltaTime of the gap and snaps once the gap is under 0.5. Example:
	/// display 0, score 200 and deltaTime 0.02 move the display to 22. In arcade mode, reaching the
	/// target starts F_ShowResuft.
	/// </summary>
	public void F_GetScore()
	{
		if(m_fScoreToCompare <m_iScore)
		{
			m_fScoreToCompare =Mathf.Lerp(m_fScoreToCompare,m_iScore,5.5f*Time.deltaTime);
			if(m_iScore-m_fScoreToCompare <0.5f)
			{
				m_fScoreToCompare =m_iScore;
			}
			F_ShowBar();
			m_txtScore.text="Score: "+Mathf.RoundToInt(m_fScoreToCompare);
			if(GameMode.s_iGameMode==1 && m_fScoreToCompare>=m_iTagetScore)
			{
				StartCoroutine(F_ShowResuft(3));
			}
		}
	}
	#endregion
	#region //INPUT Controler

	
	/// <summary>
	/// Reads one swipe as the world-space gap between mouse down and mouse up, cut to whole units.
	/// Horizontal is tested before vertical, so a swipe of x 3, y 5 moves right; gaps of -2 to 2 on
	/// both axes do nothing.
	/// </summary>
	private void F_Input()
	{
		if(Input.GetMouseButtonDown(0))
		{
			m_vOldPosition=Input.mousePosition;
			m_vOldPosition.z=20f; //Touch Distance from the Camera To Screen
            m_vOldPosition=Camera.main.ScreenToWorldPoint(m_vOldPosition);
			m_vOldPosition=(Vector2)m_vOldPosition;// Update Changes for x & y values
		}
		if(Input.GetMouseButtonUp(0))
		{
			m_vNewPosition=Input.mousePosition;
			m_vNewPosition.z=20f; //Touch Distance from the Camera To Screen
			m_vNewPosition=Camera.main.ScreenToWorldPoint(m_vNewPosition);
            m_vNewPosition = (Vector2)m_vNewPosition;// Update Changes for x & y values

			int _x=(int)(m_vNewPosition.x-m_vOldPosition.x);
			int _y=(int)(m_vNewPosition.y-m_vOldPosition.y);

			if(_x>2)
			{
				Debug.Log("Truot sang phai!");
				F_MoveRight();
				return;
			}
			if(_x<-2)
			{
				Debug.Log("Truot sang trai!");
				F_MoveLeft();
				return;
			}
			if(_y>2)
			{
				Debug.Log("Truot len tren!");
				F_Rotation();
				return;
			}
			if(_y<-2)
			{
				Debug.Log("Truot xuong duoi!");
				F_MoveDownNow();
				return;
			}
		}
	}
	
	#endregion
	#region //CALL BEHAVIOUR
	/// <summary>
	/// The move sound plays even when no piece exists; the move itself needs PLAYER.
	/// </summary>
	public void F_MoveLeft(){
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Move,1);
		if(PLAYER!=null)
		{
		PLAYER.GetComponent<GroupBlock>().F_MoveLeft();
		}
	}
	public void F_MoveRight()
	{
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Move,1);
		if(PLAYER!=null)
		{
		PLAYER.GetComponent<GroupBlock>().F_MoveRight();
		}
	}
	public void F_MoveDownNow()
	{
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_MoveDown,.5f);
		if(PLAYER!=null)
		{
			PLAYER.GetComponent<GroupBlock>().F_MoveDownRightNow();
		}
	}
	public void F_Rotation()
	{
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Rotation,.5f);
		if(PLAYER!=null)
		{
		PLAYER.GetComponent<GroupBlock>().F_MoveRotation();
		}
	}
	#endregion
	public void F_NotAllowCountTimeToMoveFast()
	{
		m_bAllowCountTimeTomoveFast=false;
	}
	#region AfterDestroy
	/// <summary>
	/// Each pass takes one object tagged "Block", retags it "Blocked" so the next search finds a
	/// different one, and files it under line sensor [rounded y] at slot [rounded x]. At most 201
	/// blocks are filed per call, and afterwards every sensor updates its ground limit.
	/// </summary>
	public void F_UpdateArrDestroy()
	{
		for(int i=0;i<=200;i++)
		{
			GameObject _tempBlock=GameObject.FindGameObjectWithTag("Block");
			if(_tempBlock!=null){
				int _lineY=Mathf.RoundToInt(_tempBlock.transform.position.y);
				int _posX=Mathf.RoundToInt(_tempBlock.transform.position.x);
				_tempBlock.tag="Blocked";
				List_LineSensor[_lineY].Arr_Detroy[_posX]=_tempBlock;
			}
		}
		int_IndewRemoveArr=0;
		for(int i=0; i<=List_LineSensor.Count-1;i++)
		{
			List_LineSensor[i].F_UpdateLimitGround();
		}
	}
	#endregion

	#region Tinh Thoi gian
	/// <summary>
	/// Runs until GameMode.STATUS_GAMEOVER is set. Example: 75.3 s shows "1:15" and 65 s shows
	/// "1:05", since seconds below 10 get a leading zero.
	/// </summary>
	private void F_Timer()
	{
		if(!GameMode.STATUS_GAMEOVER)
		{
			fl_Timer += Time.deltaTime;
			int mins = (int)fl_Timer / 60;
			int secs = (int)(fl_Timer - (mins * 60));
			if(secs<=9)
				txt_Timer.text = mins + ":0" + secs;
			else
				txt_Timer.text = mins + ":" + secs;
		}
	}
	#endregion
	#region Update Arr Limit
	/// <summary>
	/// Rows are scanned upward by sensor index, so each column ends with the y of its highest
	/// stored block, and empty columns stay 0. Rounded x must fit within ar_LimitGround.
	/// </summary>
	public void F_UpdateLimitArray()
	{
		F_ClearLimitArray();
		for(int i=0;i<=PLAY_HEIGHT-1;i++)
		{
			for(int j=0; j<=List_LineSensor[i].Arr_Detroy.Length-1;j++)
			{
				GameObject _block=List_LineSensor[i].Arr_Detroy[j];
				if(_block!=null)
				{
				int _x=Mathf.RoundToInt(_block.transform.position.x);
				int _y=Mathf.RoundToInt(_block.transform.position.y);
				ar_LimitGround[_x]=_y;
				}
				else
				{
					continue;
				}
			}
		}
	}
	private void F_ClearLimitArray()
	{
		for(int i=0;i<=ar_LimitGround.Length-1;i++)
		{
			ar_LimitGround[i]=0;
		}
	}
	#endregion
	#region Action With Button
	/// <summary>
	/// Time is frozen while the pause popup shows; F_ButtonResume sets it back to 1.
	/// </summary>
	public void F_ButtonPause(){
		MainAds.Quangcao_Interstitial();
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button,1);
		Time.timeScale=0;
		ClassButton.F_ShowPopup(m_objScreenPause);
	}
	public void F_ButtonResume(){
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button,1);
		Time.timeScale=1;
		ClassButton.F_HidePopup(m_objScreenPause);
	}
	public void F_ButtonMenu ()
	{
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button,1);
		ClassButton.F_OpenScene(ClassButton.SceneMenu);
	}
	public void F_ButtonLikeUs()
	{
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button,1);
		ClassButton.F_OpenLink(ClassButton.s_strLinkLike);
	}
	public void F_ButtonReplay ()
	{
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button,1);
		ClassButton.F_OpenScene(ClassButton.SceneGameplay);
	}
	/// <summary>
	/// Moves to the next level while the index is below s_iMaxLevelOfWorld, and otherwise returns
	/// to the menu.
	/// </summary>
	public void F_ButtonContinue ()
	{
		AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button,1);
		if(GameMode.s_iIndexOfLevel< GameMode.s_iMaxLevelOfWorld){
			GameMode.s_iIndexOfLevel +=1;
			ClassButton.F_OpenScene(ClassButton.SceneGameplay);
		}
		else {  // open new World

				ClassButton.F_OpenScene(ClassButton.SceneMenu);
		}
	}
	#endregion
	#region resizeText content
	/// <summary>
	/// Font sizes scale with screen width by integer division. Example: 1080 px gives the countdown
	/// 540 and the HUD 49. Start calls this after setting the level text, so the "LEVEL: " label
	/// with the index plus one replaces it.
	/// </summary>
	private void F_ResizeText()
	{
		
		m_txtTextDelay.fontSize=Screen.width/2;
		
		m_txtLevel.fontSize=Screen.width/22;
		m_txtTime.fontSize=Screen.width/22;
		m_txtBest.fontSize=Screen.width/22;
		m_txtScore.fontSize=Screen.width/22;
		m_txtLevel.text="LEVEL: "+(GameMode.s_iIndexOfLevel +1);
		
		m_txtPauTitle.fontSize=Screen.width/8;
		m_txtPauResume.fontSize=Screen.width/15;
		m_txtPauMenu.fontSize=Screen.width/15;
		m_txtPauReplay.fontSize= Screen.width/15;

		m_txtWinTitle.fontSize=Screen.width/8;
		m_txtWinScore.fontSize=Screen.width/16;
		m_txtWinBest.fontSize=Screen.width/16;
		m_txtWinReplay.fontSize= Screen.width/15;
		m_txtWinMenu.fontSize=Screen.width/15;
		m_txtWinTime.fontSize=Screen.width/16;
		m_txtWinLevel.fontSize=Screen.width/16;

		m_txtWinAcTitle.fontSize=Screen.width/8;
		m_txtWinACScore.fontSize=Screen.width/16;
		m_txtWinAcReplay.fontSize= Screen.width/15;
		m_txtWinAcMenu.fontSize=Screen.width/15;
		m_txtWinAcTime.fontSize=Screen.width/16;
		m_txtWinAcLevel.fontSize=Screen.width/16;
		m_txtWinAcContinue.fontSize=Screen.width/15;
		m_txtPlayNow.fontSize=Screen.width/16;
		
		m_txtGOTitle.fontSize=Screen.width/8;
		m_txtGOReplay.fontSize=  Screen.width/15;
		m_txtGOMenu.fontSize=Screen.width/15;
		m_txtGOLike.fontSize=Screen.width/15;
	}
	#endregion
	/// <summary>
	/// Stops the fall speed and shows the lose screen. Like F_GAME_WINNER it runs once, and the
	/// cleared flag also stops further spawns.
	/// </summary>
	public void F_GAME_OVER()
	{
		if(m_bAllowContinueGame)
		{
			AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Loser,1);
			AudioManager.m_AudioManager_Music.F_VolumeIsZero();
			m_bAllowContinueGame=false;
			fl_SpeedToGroupBlockGoDown=0;
			m_objScreenLose.SetActive(true);
		}
	}
	#region Count Down and Show resuft
	/// <summary>
	/// Fireworks start at once, and the win screen comes pTime seconds later with the fall speed
	/// set to 0.
	/// </summary>
	public IEnumerator F_ShowResuft(float pTime)
	{		
		StartCoroutine(ShootFirework(0.35f));
		yield return new WaitForSeconds(pTime);
		fl_SpeedToGroupBlockGoDown=0;
		F_GAME_WINNER();
	}
	#endregion
	#region Up Speed of Group
    
    public GameObject[] m_arrrayStarWinner= new GameObject[3];
	/// <summary>
	/// In classic mode, one call raises the level by at most one when the score passes 1000 times
	/// the current level; the level starts at 0, so any positive score reaches level 1. The speed
	/// step is added only while the speed is still below that difficulty's cap (4, 5 or 7), so it
	/// can end slightly above the cap, e.g. 3.9 + 0.2 = 4.1.
	/// </summary>
	public void F_UpLevel()
	{
		if(GameMode.s_iGameMode==0)
		{
			if(m_iScore >1000 * m_iLevelOfClassic){
			m_iLevelOfClassic+=1;
			m_txtLevel.text="Level: "+m_iLevelOfClassic;
			switch (GameMode.s_strDef) {
				case "easy":
				if(fl_SpeedToGroupBlockGoDown<4)
				{
					fl_SpeedToGroupBlockGoDown+=.2f;
				}
					break;
				case "nomal":

				if(fl_SpeedToGroupBlockGoDown<5)
				{
					fl_SpeedToGroupBlockGoDown+=.3f;
				}

					break;
				case "hard":

				if(fl_SpeedToGroupBlockGoDown<7)
				{
					fl_SpeedToGroupBlockGoDown+=.4f;
				}

				
					break;
				}
			}
		}
	}
	#endregion
	#region Show Blog

	/// <summary>
	/// Fill is the shown score over the best score in classic mode or over the target in arcade
	/// mode, e.g. 300 of 600 gives 0.5.
	/// </summary>
	private void F_ShowBar()
	{
		if(GameMode.s_iGameMode==0)
		{
			m_iBarScore.fillAmount=(m_fScoreToCompare)/	PlayerPrefs.GetInt("bestscore");

		}
		else
		{

			m_iBarScore.fillAmount=(m_fScoreToCompare)/m_iTagetScore;
		}
	}
	/// <summary>
	/// Values 1 to 4 pick a sound and a caption; any other value leaves the old caption. Turning
	/// the object off and on re-triggers its activation even while it is already shown.
	/// </summary>
	public void TextEffContent(int pLine)
	{
		switch (pLine) {
		case 1:
			AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_GetScore_1,1);
			m_objTextContent.GetComponent<Text>().text="Good!";
				break;
		case 2:
			AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_GetScore_2,1);
			m_objTextContent.GetComponent<Text>().text="Nice!";
			break;
		case 3:
			AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_GetScore_3,1);
			m_objTextContent.GetComponent<Text>().text="Wow!";
			break;
		case 4:
			AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_GetScore_4,1);
			m_objTextContent.GetComponent<Text>().text="Perfect!";
			break;
		default:
			break;
		}
		m_objTextContent.SetActive(false);
		m_objTextContent.SetActive(true);
		Debug.Log("GET: "+pLine);
	}
	#endregion
	public Image m_iBarScore;
	#region Firework
	public GameObject m_objFirework;
	public float m_fFireworldL_Xmin,m_fFireworldL_Xmax,m_fFireworldL_Ymin,m_fFireworldL_Ymax;
	public int i_mNumOfFirework=10; 
	public bool m_blAllowShotFirework=true;
	
	/// <summary>
	/// The loop runs from 0 through i_mNumOfFirework, so 10 gives 11 fireworks at random points
	/// inside the set bounds. The flag is never set back in this class, so fireworks fire once per
	/// scene load.
	/// </summary>
	public IEnumerator ShootFirework(float pTime=.35f)
	{
		if(m_blAllowShotFirework)
		{
			m_blAllowShotFirework=false;
			for(int i=0; i<=i_mNumOfFirework;i++)
			{
				Instantiate(m_objFirework,new Vector3( UnityEngine.Random.Range(m_fFireworldL_Xmin,m_fFireworldL_Xmax),UnityEngine.Random.Range(m_fFireworldL_Ymin,m_fFireworldL_Ymax),0),Quaternion.identity);
				yield return new WaitForSeconds(pTime);
			}
		}
	}
	#endregion
	#region Button Menu
	public void F_ButtonLikeAndMore(string pLink)
	{
		Application.OpenURL(pLink);
	}
	public void F_ButtonShare(string pLink)
	{
        MainAds.Function_ShareFacebook(pLink);
	}
	#endregion
}
