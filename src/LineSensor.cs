using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One grid row. Arr_Detroy holds the block in each column and is null where a column is empty.
/// </summary>
public class LineSensor : MonoBehaviour {
	public int int_index;			// lưu số thứ tự của line trong gameplay với mảng [10][24], giá trị Array_Detroy.lenght đến y=0 là 24

	public GameObject[] Arr_Detroy=new GameObject[10];		/// mảng lưu block khi nào phủi max độ là 10, và có nhận dang xóa của mảng với block phía phải hay pahir qua tùy biến

	// biến set 
	private Main_Gameplay _mainGameplay; 			// lấy main game để update route mỗi line nếu line nằm dưới
	private int int_TotalChild;						// số lượng block
	private int int_TotalEmpty;						// dùng để kiểm tra toàn mảng có rổng không

	// variable effect
	public GameObject obj_EffExploition;

	// start
	void Start () {
		_mainGameplay=GameObject.Find("Code").GetComponent<Main_Gameplay>();	
	}

	// update
	void Update () {
	}

	// function to check game over, call in child
	public bool F_CheckGameOver(){
		// Only the row at PLAY_HEIGHT + 1 signals game over, as soon as it holds any block.
		if (int_index == _mainGameplay.PLAY_HEIGHT + 1) {
			for (int i = 0; i <= Arr_Detroy.Length - 1; i++) {
				if (Arr_Detroy [i] != null) {
					return true;
				}
			}
			return false;
		} else {
			return false;
		}
	}



	// function checl Full
	public bool F_CheckFull(){
		for(int i=0;i<=Arr_Detroy.Length-1;i++){
			if(Arr_Detroy[i]==null){
				return false;
			}
		}	
		return true;
	}

	// function check empty
	public bool F_CheckEmpty(){
		for(int i=0;i<=Arr_Detroy.Length-1;i++){
			if(Arr_Detroy[i]!=null){
				return false;
			}
		}	
		return true;
	}

	// function call to checl by right and destroy list
	public void F_DestroyList(){
		StartCoroutine(F_Destroy());		
	}

	// IEnumerator destroy
	IEnumerator F_Destroy(){
		// Removes one block every 0.01 s with an effect, and the direction alternates between
		// clears. Every slot must be filled when this runs.
		if(_mainGameplay.bl_DestroyFormRight==true){						// xóa theo thứ tự phải qua trái
			for(int i=0; i<=Arr_Detroy.Length-1;i++){
				yield return new WaitForSeconds(0.01f);
				Instantiate(obj_EffExploition, Arr_Detroy[i].transform.position + new Vector3(0, 0, -2), Quaternion.identity);
				Destroy(Arr_Detroy[i]);
				Arr_Detroy[i]=null;
			}
		}else{																// xóa theo thứ tự trái qua phải
			for(int i=Arr_Detroy.Length-1; i>=0;i--){
				yield return new WaitForSeconds(0.01f);
				Instantiate(obj_EffExploition, Arr_Detroy[i].transform.position + new Vector3(0, 0, -2), Quaternion.identity);
				Destroy(Arr_Detroy[i]);
				Arr_Detroy[i]=null;
			}
		}
		// tạo hiệu ứng sẽ đổi br_DestroyFormRight=!bl_DestroyFormRight, nói chung là đổi góc nhìn tí

		_mainGameplay.bl_DestroyFormRight=!_mainGameplay.bl_DestroyFormRight;
		// Cộng điểm cho trk nổ
		_mainGameplay.m_iScore += _mainGameplay.m_iSetScoreLine;
		_mainGameplay.F_UpLevel();
		StartCoroutine(F_MoveDown());
	}

	// function move down child in series using start and update(){}
	IEnumerator F_MoveDown(){
		// The half-second wait lets the clear finish before the rows above fall.
		yield return new WaitForSeconds(0.5f);
		_mainGameplay.int_AddLine=0;// set qur den 0 de sau do dem
		// Rows are scanned bottom-up. int_AddLine counts the empty rows seen above row 0, and each
		// block drops by that count. For example, if rows 1 and 3 are empty, row 2 drops 1 and row
		// 4 drops 2.
		for(int i = 0; i <= _mainGameplay.PLAY_HEIGHT - 1; i++){
			if(_mainGameplay.List_LineSensor[i].F_CheckEmpty()==true){
				if(i > 0){
					_mainGameplay.int_AddLine++;
				}

			}else{
				for(int j=0;j<=_mainGameplay.PLAY_WIDTH-1;j++){
					GameObject _child=_mainGameplay.List_LineSensor[i].Arr_Detroy[j];
					if(_child!=null){
						// The old slot is cleared before the new one is written. Because the scan
						// runs bottom-up, the destination is already vacated.
						_mainGameplay.List_LineSensor[Mathf.RoundToInt(_child.transform.position.y)].Arr_Detroy[Mathf.RoundToInt(_child.transform.position.x)]=null;
						
						_child.transform.position+=new Vector3(0,-1,0)*_mainGameplay.int_AddLine;
						
						_mainGameplay.List_LineSensor[Mathf.RoundToInt(_child.transform.position.y)].Arr_Detroy[Mathf.RoundToInt(_child.transform.position.x)]=_child;
						
						_child.tag="Block";
					}
				}
			}
		}
		_mainGameplay.F_UpdateLimitArray();
		// Find depends on the active shadow being named Shadow.
		GameObject.Find("Shadow").GetComponent<ShadownGroupBlock>().F_UpdatePosition();	// goi hàm update shaddow sau khi đã dời xong childd
	}

	// function to update limit ground
	public void F_UpdateLimitGround(){
		// Only raises ar_LimitGround entries and never lowers them.
		for (int i = 0; i <= _mainGameplay.PLAY_WIDTH - 1; i++) {
			if(Arr_Detroy[i]!=null){
				if(Mathf.RoundToInt(Arr_Detroy[i].transform.position.y) > _mainGameplay.ar_LimitGround[Mathf.RoundToInt(Arr_Detroy[i].transform.position.x)]){
					_mainGameplay.ar_LimitGround[Mathf.RoundToInt(Arr_Detroy[i].transform.position.x)] = Mathf.RoundToInt(Arr_Detroy[i].transform.position.y);
				}else{
					continue;
				}
			}
		}
	}
}
