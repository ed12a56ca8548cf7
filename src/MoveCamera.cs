/*
 * While bl_Move is set, moves this object toward Vt_GoadPosion at the menu's fl_SpeedMoveCamera
 * units per second, and clears the flag on arrival.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour 
{
	public bool bl_Move;
	 Main_Menu _mainGamemenu;

	public Vector3 Vt_GoadPosion;

	// Use this for initialization
	void Start ()
	{
		_mainGamemenu=GameObject.Find("Code").GetComponent<Main_Menu>();
	}
	
	// Update is called once per frame
	void Update ()
	{ 
		F_Move(); 
	}
	
	void F_Move()
	{
		if(bl_Move)
		{
			transform.position = Vector3.MoveTowards(transform.position,Vt_GoadPosion,_mainGamemenu.fl_SpeedMoveCamera*Time.deltaTime);
			// MoveTowards lands exactly on the target once it is within one step, so this equality
			// test does become true.
			if(transform.position==Vt_GoadPosion)
			{
				bl_Move=false;	
			}	
		}
	}
}
