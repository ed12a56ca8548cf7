/*
 * At Start, scales the four labels' font sizes to the screen width using integer division; for
 * example, 1080 px gives 72, 108, 43 and 49.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrackHightScore : MonoBehaviour
{
	public Text m_txtName;
	public Text m_txtNum;
	public Text m_txtDate;
	public Text m_txtScore;

	// Use this for initialization
	void Start ()
	{
		F_ResizeText();
	}
	
	
	private void F_ResizeText()
	{
		m_txtName.fontSize		=Screen.width/15;
		m_txtNum.fontSize		=Screen.width/10;
		m_txtDate.fontSize		=Screen.width/25;
		m_txtScore.fontSize		=Screen.width/22;
	}
}
