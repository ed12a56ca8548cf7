/*
 * Music and sound toggle buttons backed by the PlayerPrefs keys "Music" and "Sound", each holding
 * "on" or "off". Init fills any missing key with "on". It then mutes or unmutes the MUSIC and
 * SOUND objects on Main_Menu.Instance, and colours each button white or gray with a matching
 * label. The two Set methods instead flip the mute flag on the AudioManager statics, then store
 * the new state and update the button. Start assigns the static Instance before calling Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class TheAudioButton : MonoBehaviour 
{
	public static TheAudioButton Instance;
	public GameObject m_objButtonMusic;
	public GameObject m_objButtonSound;
	public Text m_txtMusic;
	public Text m_txtSound;
	
	// Use this for initialization
	void Start () 
	{
		Instance = GetComponent<TheAudioButton>();
		Init();
	}
	
	public void Init()
	{
		// GetString returns an empty string for a missing key, so on a first run both settings
		// default to on.
		if (PlayerPrefs.GetString("Music") == string.Empty)
		{
			PlayerPrefs.SetString("Music", "on");
		}
		if (PlayerPrefs.GetString("Sound") == string.Empty)
		{
			PlayerPrefs.SetString("Sound", "on");
		}
		PlayerPrefs.Save();
		
		// Any stored value other than "on" counts as off.
		if (PlayerPrefs.GetString("Music") == "on") 
		{
			Main_Menu.Instance.MUSIC.GetComponent<AudioSource>().mute = false;
			m_objButtonMusic.GetComponent<Image>().color=Color.white;
			m_txtMusic.text = "Music on";
		}
		else 
		{
			Main_Menu.Instance.MUSIC.GetComponent<AudioSource>().mute = true;
			m_objButtonMusic.GetComponent<Image>().color=Color.gray;
			m_txtMusic.text = "Music off";
		}
		
		
		
		if (PlayerPrefs.GetString("Sound") == "on") 
		{
			Main_Menu.Instance.SOUND.GetComponent<AudioSource>().mute = false;
			m_objButtonSound.GetComponent<Image>().color=Color.white;
			m_txtSound.text = "Sound on";
		}
		else 
		{
			Main_Menu.Instance.SOUND.GetComponent<AudioSource>().mute = true;
			m_objButtonSound.GetComponent<Image>().color=Color.gray;
			m_txtSound.text = "Sound off";
		}
	}
	
	public void SetMusicButton()
	{
		// The new state comes from the source's current mute flag, not from PlayerPrefs, so the
		// saved value always follows whatever state this source was in.
		if(AudioManager.m_AudioManager_Music.GetComponent<AudioSource>().mute)
		{
			AudioManager.m_AudioManager_Music.GetComponent<AudioSource>().mute=false;
			
			PlayerPrefs.SetString("Music","on");
			m_objButtonMusic.GetComponent<Image>().color=Color.white;
			m_txtMusic.text = "Music on";
			
		}
		else
		{
			AudioManager.m_AudioManager_Music.GetComponent<AudioSource>().mute=true;
			PlayerPrefs.SetString("Music","off");	
			m_objButtonMusic.GetComponent<Image>().color=Color.gray;
			m_txtMusic.text = "Music off";
		}
		// Save writes the change to disk right away instead of waiting for the application to
		// quit.
		PlayerPrefs.Save();
	}

	public void SetSoundButton()
	{
		
		
		if(AudioManager.m_AudioManager_Sound.GetComponent<AudioSource>().mute)
		{
			AudioManager.m_AudioManager_Sound.GetComponent<AudioSource>().mute=false;
			
			PlayerPrefs.SetString("Sound","on");
			m_objButtonSound.GetComponent<Image>().color=Color.white;
			m_txtSound.text = "Sound on";
		}
		else
		{
			AudioManager.m_AudioManager_Sound.GetComponent<AudioSource>().mute=true;
			
			PlayerPrefs.SetString("Sound","off");
			m_objButtonSound.GetComponent<Image>().color=Color.gray;
			m_txtSound.text = "Sound off";
		}
		PlayerPrefs.Save();
	}
}
