/*
 * Static helpers for menu buttons load a scene by name, open a URL, and show or hide a popup
 * object. Start copies the button objects assigned in the inspector into static fields, so other
 * code can reach them without a reference to this instance. Those static fields stay null until
 * some instance's Start runs, and each later instance overwrites them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClassButton : MonoBehaviour {
	public static string SceneMenu="Menu";
	public static string SceneGameplay = "Gameplay";
	public static string SceneSetting = "Setting";
	public static string SceneLevelSelection="LevelSelection";

	public static string s_strLinkLike=string.Empty;
	public static string s_strLinkMoreGame=string.Empty;

	public GameObject Bt_PLAY;
	public GameObject Bt_SETTING;
	public GameObject Bt_MORE;
	public GameObject Bt_BACK;
	public GameObject Bt_ModeClass;
	public GameObject Bt_ModeTime;

	public static GameObject sBt_PLAY;
	public static GameObject sBt_SETTING;
	public static GameObject sBt_MORE;
	public static GameObject sBt_BACK;
	public static GameObject sBt_ModeClass;
	public static GameObject sBt_ModeTime;

	void Start () {
		sBt_PLAY = Bt_PLAY;
		sBt_SETTING = Bt_SETTING;
		sBt_MORE = Bt_MORE;
		sBt_BACK = Bt_BACK;
		sBt_ModeClass = Bt_ModeClass;
		sBt_ModeTime = Bt_ModeTime;
	}
	
	public static void F_OpenScene(string _name){
		SceneManager.LoadScene(_name);
	}

	public static void F_OpenLink(string _link){
		Application.OpenURL(_link);
	}

	public static void F_ShowPopup(GameObject _popup){
		_popup.SetActive(true);
	}

	public static void F_HidePopup(GameObject _popup){
		_popup.SetActive(false);
	}
}
