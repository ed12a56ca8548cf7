/*
 * A component with one public flag, bl_CheckArr, initially false.
 */
using UnityEngine;

public class Block : MonoBehaviour {
	public bool bl_CheckArr=false;
}
