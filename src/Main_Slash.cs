/*
 * Splash timer: Start runs a coroutine that waits m_fTimeWaiting seconds, 3 by default, then loads
 * the scene named by ClassButton.SceneMenu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Main_Slash : MonoBehaviour
{
	public float m_fTimeWaiting=3;

	
	void Start ()
	{
		StartCoroutine(IE_GoMenuScene(m_fTimeWaiting));	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	IEnumerator IE_GoMenuScene(float _time)
	{
		yield return new WaitForSeconds(_time);
		SceneManager.LoadScene(ClassButton.SceneMenu);
	}
}
