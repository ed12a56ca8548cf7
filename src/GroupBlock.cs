/*
 * Drives one falling piece made of child blocks on an integer grid. Start clones the shadow prefab
 * and places it through ShadownGroupBlock. Each frame the piece moves toward the shadow. When it
 * arrives, it stops, removes the shadow and adds score, and after a delay it records its blocks in
 * the Main_Gameplay line sensors, clears full rows and spawns the next piece. Left, right and
 * rotate moves recompute the rounded child bounds and keep the piece within columns 0 to
 * PLAY_WIDTH-1.
 */
using UnityEngine;
using System.Collections;

public class GroupBlock : MonoBehaviour {
	
	public GameObject obj_Shadow;
	public int LIMIT_Left;
	public int LIMIT_Right;
	public int LIMIT_Bottom;
	public bool bl_AllowRotation=false;				// biến qui định có cho quay 
	public bool bl_AllowRotationLimit=false;		// biến cho 1 goup chỉ quay no spin 
	public bool bl_AllowMoveDow=true;						// biến cho phép rơi (true khi tạo blockgroup)
	public GameObject obj_EffDrop;
	private float fl_SpeedMoveDown;				// tốc độ rơi

	private Main_Gameplay _mainGameplay;			// script main game

	// start
	void Start () {
		if(obj_Shadow!=null){
			// The prefab reference is replaced by the new instance, so all later code moves the
			// clone.
			obj_Shadow = Instantiate(obj_Shadow, transform.position, Quaternion.identity);
			F_FindLimit();
			obj_Shadow.GetComponent<ShadownGroupBlock>().F_UpdatePosition();
		}
		// LineSensor finds the current shadow through this name with GameObject.Find.
		obj_Shadow.name="Shadow";
		_mainGameplay =  GameObject.Find("Code").GetComponent<Main_Gameplay>();
		// The speed is copied for each piece, so F_MoveDownRightNow raises it for this piece only.
		fl_SpeedMoveDown = _mainGameplay.fl_SpeedToGroupBlockGoDown;
	}

	// update
	void Update () {
		F_MoveDown();
	}

	// function update left and right of groupblock 
	private void F_FindLimit(){
		// The bounds are the rounded minimum x, maximum x and minimum y of the children in world
		// space, so they follow rotation. For example, children at x 3, 4 and 5 give Left 3 and
		// Right 5.
		LIMIT_Left=Mathf.RoundToInt(transform.GetChild(0).position.x);
		LIMIT_Right=Mathf.RoundToInt(transform.GetChild(0).position.x);
		LIMIT_Bottom=Mathf.RoundToInt(transform.GetChild(0).position.y);

		for(int i=0; i<= transform.childCount-1; i++){
			if(LIMIT_Left >= Mathf.RoundToInt(transform.GetChild(i).position.x)){
				LIMIT_Left = Mathf.RoundToInt(transform.GetChild(i).position.x);
			}
			
			if(LIMIT_Right <= Mathf.RoundToInt(transform.GetChild(i).position.x)){
				LIMIT_Right = Mathf.RoundToInt(transform.GetChild(i).position.x);
			}

			if(LIMIT_Bottom >= Mathf.RoundToInt(transform.GetChild(i).position.y)){
				LIMIT_Bottom = Mathf.RoundToInt(transform.GetChild(i).position.y);
			}
		}
	}

	// function to Move Left
	public void F_MoveLeft(){
		F_FindLimit();
		// Column 0 is the left edge, so the move is refused while any child sits in it.
		if(LIMIT_Left>0){
			transform.position+=new Vector3(-1f,0,0);
			if(obj_Shadow!=null){
				// The shadow goes to y 0 at the new column before F_UpdatePosition is called.
				obj_Shadow.transform.position=new Vector3(transform.position.x,0,transform.position.z);
			}
			F_FindLimit();
		}	
		if(obj_Shadow!=null){
			obj_Shadow.GetComponent<ShadownGroupBlock>().F_UpdatePosition();
		}
	}

	// function to Move Right
	public void F_MoveRight(){
		F_FindLimit();
		if(LIMIT_Right < (_mainGameplay.PLAY_WIDTH-1)){
			transform.position+=new Vector3(1f,0,0);
			if(obj_Shadow!=null){
				obj_Shadow.transform.position=new Vector3(transform.position.x,0,transform.position.z);
			}
			F_FindLimit();
		}
		if(obj_Shadow!=null){
			obj_Shadow.GetComponent<ShadownGroupBlock>().F_UpdatePosition();
		}
	}

	// function to rotation
	public void F_MoveRotation(){		
		if(bl_AllowRotation && !bl_AllowRotationLimit)
		{
            // Subtracts 90 degrees. Rounding keeps z on whole degrees, so repeated turns do not
            // drift.
            transform.eulerAngles=new Vector3 (transform.eulerAngles.x,transform.eulerAngles.y,Mathf.Round(transform.eulerAngles.z-90));
		}
		
		else if(bl_AllowRotation && bl_AllowRotationLimit){
			// 360 - 90
			if(Mathf.Round(transform.eulerAngles.z)==0)
			{transform.eulerAngles=new Vector3(0,0,-90);}
			// -90 + 90
			else{transform.eulerAngles=new Vector3(0,0,0);}
		}
        F_FindLimit();          
		// A rotation can push children past the right edge, so the piece is shifted back by the
		// overflow. For example, Right 11 with width 10 moves it left by 11 - 9 = 2.
		if(LIMIT_Right > _mainGameplay.PLAY_WIDTH-1){
			transform.position=transform.position-new Vector3(LIMIT_Right-(_mainGameplay.PLAY_WIDTH-1),0,0);
			F_FindLimit();
		}

		if(LIMIT_Left<0){
			// Subtracting a negative Left moves the piece right. For example, Left -1 shifts it by
			// +1.
			transform.position=transform.position-new Vector3(LIMIT_Left,0,0);
			F_FindLimit();
		}
		if(obj_Shadow!=null){
			obj_Shadow.transform.eulerAngles=transform.eulerAngles;
			obj_Shadow.transform.position=new Vector3(transform.position.x, obj_Shadow.transform.position.y, transform.position.z);
			obj_Shadow.GetComponent<ShadownGroupBlock>().F_UpdatePosition();
		}
	}

	// function to move down right now
	public void F_MoveDownRightNow(){
		// This is a near-instant fall. Any speed above 40 also spawns the landing effect.
		fl_SpeedMoveDown = 120;
	}
	
	// function to Move Down
	private void F_MoveDown(){
		if(bl_AllowMoveDow == true){
			// MoveTowards stops exactly on the target, so the equality below is reached on
			// landing.
			transform.position=Vector3.MoveTowards(transform.position,obj_Shadow.transform.position,fl_SpeedMoveDown * Time.deltaTime);
			if(transform.position == obj_Shadow.transform.position){
				// tạo hiệu ứng chính
				if(fl_SpeedMoveDown>40){
					Instantiate (obj_EffDrop, obj_Shadow.transform.position - new Vector3 (0, 0, 0.5f), Quaternion.identity);
				}
				// Cleared first so that this landing branch runs only once for the piece.
				bl_AllowMoveDow = false;
				Destroy(obj_Shadow);
				F_FindLimit();
				StartCoroutine(F_NextGroup());
				// Cộng Điem cho block
				_mainGameplay.m_iScore += _mainGameplay.m_iSetScoreBlock;
				_mainGameplay.F_UpLevel();
				AudioManager.m_AudioManager_Sound.F_PlayOneShot (AudioManager.m_AudioManager_Sound.au_GroupTouchGround, 0.5f);
			}
		}
	}

	// function delay next to create a new group block
	IEnumerator F_NextGroup(){
		yield return new WaitForSeconds(_mainGameplay.fl_TimeDelayToBornGroupBlock);
		// Blocks are recorded before the limits are refreshed and before the next piece spawns.
		F_AddToFullTrack();
		_mainGameplay.F_UpdateLimitArray();
		if(GameMode.STATUS_GAMEOVER == false){
			_mainGameplay.F_BornGroupBlock();
		}
	}

	// function to add blockgroup isto full track in gameplay
	private void F_AddToFullTrack(){
		// Expects exactly four children. Each one is stored in the row sensor at its rounded y, in
		// the slot for its rounded x.
		for(int i=0; i<=3;i++){
			GameObject _child=transform.GetChild(i).gameObject;
			_mainGameplay.List_LineSensor[Mathf.RoundToInt( _child.transform.position.y)].Arr_Detroy[Mathf.RoundToInt(_child.transform.position.x)]=_child;

			_child.tag="Blocked";
			// A row that becomes full is cleared and counted. The count drives TextEffContent and
			// is then reset to zero.
			if(_mainGameplay.List_LineSensor[Mathf.RoundToInt(_child.transform.position.y)].F_CheckFull()){
				_mainGameplay.List_LineSensor[Mathf.RoundToInt(_child.transform.position.y)].F_DestroyList();
				_mainGameplay.m_iLineTGetScore++;
			}
			// The flag check lets only the first block that reaches the top row trigger the result
			// screen.
			if(_mainGameplay.List_LineSensor[Mathf.RoundToInt(_child.transform.position.y)].F_CheckGameOver() && GameMode.STATUS_GAMEOVER==false){
				GameMode.STATUS_GAMEOVER = true;
				StartCoroutine(_mainGameplay.F_ShowResuft(3f));
				Debug.Log("GAME OVER NOW!!!!");
			}
		}
		if(_mainGameplay.m_iLineTGetScore!=0)
		{
			_mainGameplay.TextEffContent (_mainGameplay.m_iLineTGetScore);
		}
		_mainGameplay.m_iLineTGetScore=0;
	}
}
