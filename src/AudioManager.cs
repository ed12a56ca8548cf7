/*
 * Plays audio for two persistent objects, one tagged isMusic and one tagged isSound. At Start each
 * object stores itself in the matching static field and is kept across scene loads. Starting
 * either object sets the registered music source's volume to 0. The music object's Update then
 * raises it a little each frame, so the music fades in. F_PlayOneShot and F_VolumeIsZero act on
 * this object's own AudioSource.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public GameObject obj_Music;
	public GameObject obj_Sound;
	
	public static AudioManager m_AudioManager_Music;
	public static AudioManager m_AudioManager_Sound;


	public AudioClip au_Button;
	public AudioClip au_Move;
	public AudioClip au_MoveDown;
	public AudioClip au_Rotation;
	
		
	public AudioClip au_GetScore_1;
	public AudioClip au_GetScore_2;
	public AudioClip au_GetScore_3;
	public AudioClip au_GetScore_4;

	public AudioClip au_GroupTouchGround;
	public AudioClip au_Winner;
	public AudioClip au_Loser;

	// Use this for initialization
	void Start ()
	{
		if(tag=="isMusic")
		{
			m_AudioManager_Music=gameObject.GetComponent<AudioManager>();
		}
		else if(tag=="isSound")
		{
			m_AudioManager_Sound=gameObject.GetComponent<AudioManager>();
		}
		// Keeps the object, and so the static reference to it, valid after scene changes.
		DontDestroyOnLoad(gameObject);

		// The music instance silences itself when its Start runs after this one.
		if(m_AudioManager_Music!=null)
			m_AudioManager_Music.GetComponent<AudioSource>().volume=0;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(this.gameObject==obj_Music)
		{
			// Adds 0.005 per frame, so going from 0 to 1 takes 200 frames, about 3.3 s at 60 fps;
			// the fade speed depends on the frame rate.
			if(GetComponent<AudioSource>().volume<=1)
			{
				GetComponent<AudioSource>().volume += 0.005f;
			}
		}
	}
	
	
	public void F_PlayOneShot(AudioClip _audio,float volume=1f)
	{
		// Any exception, such as the one from a missing AudioSource, is caught and ignored, so a
		// failed playback makes no sound and reports nothing.
		try
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(_audio,volume);
		}
		catch
		{

		}	
	}
	
	public void F_VolumeIsZero()
	{
		GetComponent<AudioSource>().volume=0;
	}
	

}
