/*
 * Drives the main menu scene. It loads world progress and high scores into static fields once per
 * run, then paints the world-selection buttons, high-score rows and settings ticks from that data
 * and PlayerPrefs, and answers UI button callbacks. The static m_theWorld and m_ThePlayerHighScore
 * outlive scene loads and are read by LevelSelection, GroupLevel and LevelButton. Scene changes go
 * through F_Scene, which waits one second after the transition object is shown. Difficulty and
 * control choices are written to PlayerPrefs, and difficulty is mirrored into GameMode.s_strDef.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System.Collections.Generic;

public class Main_Menu : MonoBehaviour
{
    public string str_NameScene;
    public static Main_Menu Instance;

    //NEW DATA WORLD
    public Vector3 tran_Menu;
    public Vector3 tran_SelectionMode;

    public float fl_SpeedMoveCamera = 2F;

    /// <summary>
    /// Four world buttons, matched by index to m_theWorld in SetColorForWorldSelection.
    /// </summary>
    public GameObject[] m_arrayButtonWoldSelection = new GameObject[4];

        // AUDIO
    public GameObject MUSIC;
    public GameObject SOUND;

    public static ThePlayer m_ThePlayerHighScore;

    /// <summary>
    /// Rows of the high-score table, filled by F_ShowHighScore.
    /// </summary>
    public GameObject[] m_listTrackHighScore = new GameObject[5];

    /// <summary>
    /// Holds up to five worlds. Start fills the first TheDataManager.Instance.m_NumOfWorld entries,
    /// so that count may not exceed 5.
    /// </summary>
    public static TheWorld[] m_theWorld = new TheWorld[5];
    /// <summary>
    /// Static, so it survives scene reloads and keeps Start from rebuilding and reloading the data
    /// on later visits to the menu.
    /// </summary>
    public static bool m_blsLoadedData = false;


    /// <summary>
    /// Panel shown when a locked world is chosen; its child Image_Board/Text_Conten holds the
    /// message.
    /// </summary>
    public GameObject m_objScreenNotEngouhtStar;
    public GameObject obj_TranSceneOut;

    // TEXT UI
    // Controller menu
    public Text m_txtChallenge;
    public Text m_txtHightScore;
    public Text m_txtTapToPlay;

    // Controller setting
    public Text m_txtSetTitle;
    public Text m_txtSetSound;
    public Text m_txtSetMusic;
    public Text m_txtSetFacebook;
    public Text m_txtSetAbout;

    // Controller about
    public Text m_txtAbtTitle;
    public Text m_txtAbtVersion;
    public Text m_txtAbtEmail;

    // Controller Mode Selection
    public Text m_txtWorldTitle;
    public Text m_txtHightTitle;

    // Controller Mode Defficuty
    public Text m_txtInfoTitle;
    public Text m_txtInfoPlay;
    public Text m_txtInfoRequest;
    public Text m_txtInfoInput1;

    public Text m_txtInfoInput2;
    public Text m_txtHard;
    public Text m_txtNomal;
    public Text txt_Easy;

    public Text m_txtNotStarTitle;
    public Text m_txtNotStarContent;

    public Text m_txtControler_1;
    public Text m_txtControler_2;


    void Awake()
    {
        // Instance points at this component, and F_SetIndexOfWorldToLoad reaches the
        // not-enough-stars panel through it.
        Instance = GetComponent<Main_Menu>();

        // Runs in Awake, so ThePathManager.s_listPathScoreAndStar is ready before Start reads it.
        ThePathManager.Init();

        // Audio 

        if (!GameObject.Find("Music"))
        {
            // The field is replaced by the new copy. Renaming it drops the "(Clone)" suffix that
            // Instantiate adds, so the Find above detects it when the menu loads again and no
            // second copy is made.
            MUSIC = Instantiate(MUSIC, Vector3.zero, Quaternion.identity);
            MUSIC.name = "Music";
        }

        if (!GameObject.Find("Sound"))
        {
            SOUND = Instantiate(SOUND, Vector3.zero, Quaternion.identity);
            SOUND.name = "Sound";
        }

    }

    // Use this for initialization
    void Start()
    {
        // Fills the name box with the saved player name; GetString gives an empty string when the
        // key is missing.
        m_inputField.text = PlayerPrefs.GetString("playername");
        if (m_blsLoadedData == false)
        {
            // Each world is created and given its own save path before F_LoadData is called.
            for (int _iTemp = 0; _iTemp <= TheDataManager.Instance.m_NumOfWorld - 1; _iTemp++)
            {
                Debug.Log("mm " + _iTemp);
                TheWorld _world = new TheWorld();
                _world.Init();
                _world.m_strPathDataUser = ThePathManager.s_listPathScoreAndStar[_iTemp];
                m_theWorld[_iTemp] = _world;

            }
            TheDataManager.Instance.F_LoadData();

            m_ThePlayerHighScore = new ThePlayer();
            m_ThePlayerHighScore.Init();

            TheDataManager.Instance.F_LoadHighScore();

            m_blsLoadedData = true;
        }

        // Time.timeScale is global and persists across scenes, so the menu sets it back to 1.
        Time.timeScale = 1.0F;
        F_ResizeText();

        F_ShowHighScore();
        SetColorForWorldSelection();

        // Set default defficuty
        SetDefaultDefficuft();

        // Set controler
        if (PlayerPrefs.GetString("controler") == string.Empty || PlayerPrefs.GetString("controler") == "button")
        {
            // A missing controls setting is treated as "button". Any value other than "button" or
            // "touching" leaves both sprites as they are set in the scene.
            m_btControlerTouching.GetComponent<Image>().sprite = m_spNotTick;
            m_btControlerButton.GetComponent<Image>().sprite = m_spTick;

        }
        else
            if (PlayerPrefs.GetString("controler") == "touching")
            {
                m_btControlerTouching.GetComponent<Image>().sprite = m_spTick;
                m_btControlerButton.GetComponent<Image>().sprite = m_spNotTick;
            }
    }
    void SetColorForWorldSelection()
    {
        // Loops over the four buttons and reads m_theWorld at the same index, so every shown
        // button needs a loaded world. An unlocked world shows white, hides the lock with zero
        // alpha and shows a star count such as "30/48". A locked world shows gray, shows the lock
        // and reads "-/-".
        for (int _i = 0; _i < m_arrayButtonWoldSelection.Length; _i++)
        {
            if (m_theWorld[_i].m_blsUnlocked == true)
            {
                m_arrayButtonWoldSelection[_i].GetComponent<Image>().color = Color.white;
                m_arrayButtonWoldSelection[_i].transform.FindChild("Image_Lock").GetComponent<Image>().color = new Color(0, 0, 0, 0);
                m_arrayButtonWoldSelection[_i].transform.FindChild("Image_Star").GetComponent<Image>().color = new Color(1F, 1F, 1F, 1F);
                m_arrayButtonWoldSelection[_i].transform.FindChild("Text_Star").GetComponent<Text>().text = m_theWorld[_i].CountTotalStar().ToString() + "/" + 3 * (GameMode.s_iMaxLevelOfWorld + 1);

            }
            else
            {
                m_arrayButtonWoldSelection[_i].GetComponent<Image>().color = Color.gray;
                m_arrayButtonWoldSelection[_i].transform.FindChild("Image_Lock").GetComponent<Image>().color = new Color(1F, 1F, 1F, 1F);
                m_arrayButtonWoldSelection[_i].transform.FindChild("Image_Star").GetComponent<Image>().color = Color.gray;
                m_arrayButtonWoldSelection[_i].transform.FindChild("Text_Star").GetComponent<Text>().text = "-/-";
            }
        }
    }
    // Update is called once per frame
    void Update()
    {

    }

    // MENU FUNCTIONS
    public void F_OpenScreen(GameObject other)
    {
        // UI callback that plays the click sound and shows the given panel; F_CloseScreen does the
        // same but hides it.
        AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button, 1.0F);
        other.SetActive(true);
    }

    public void F_CloseScreen(GameObject other)
    {
        AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button, 1.0F);
        other.SetActive(false);
    }

    public void F_OpenSence(string _name)
    {
        AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button, 1.0F);
        // The transition object is shown first, and F_Scene then waits one second before loading.
        obj_TranSceneOut.SetActive(true);
        StartCoroutine(F_Scene(_name));
      
    }

    // NEW FUNCTION/ WORLD SELECTION
    public void F_SetIndexOfWorldToLoad(int index)
    {
        // The index is stored before the lock check, so LevelSelection reads it once its scene
        // loads.
        LevelSelection.s_iIndexOfWorldToLoad = index;
        Debug.Log("THE WORLD " + LevelSelection.s_iIndexOfWorldToLoad);
        if (m_theWorld[index].m_blsUnlocked)
        {
            obj_TranSceneOut.SetActive(true);
            StartCoroutine(F_Scene(ClassButton.SceneLevelSelection));
        }
        else
        {
            Debug.Log("CANT OPEN THIS WORLD");
            Instance.m_objScreenNotEngouhtStar.SetActive(true);
            // Only worlds 1 to 3 get a message. For any other index the panel opens with whatever
            // text it already shows. The required star counts come from GameMode.
            switch (index)
            {
                case 1:
                    Instance.m_objScreenNotEngouhtStar.transform.FindChild("Image_Board").FindChild("Text_Conten").GetComponent<Text>().text = "This Room requests <i>" + GameMode.m_iStarToUnlockWorld_1 + "</i> stars at Room 01 !";
                    break;
                case 2:
                    Instance.m_objScreenNotEngouhtStar.transform.FindChild("Image_Board").FindChild("Text_Conten").GetComponent<Text>().text = "This Room requests <i>" + GameMode.m_iStarToUnlockWorld_2 + "</i> stars at The Room 02 !";
                    break;
                case 3:
                    Instance.m_objScreenNotEngouhtStar.transform.FindChild("Image_Board").FindChild("Text_Conten").GetComponent<Text>().text = "This Room requests <i>" + GameMode.m_iStarToUnlockWorld_3 + "</i> stars at The Room 03 !";
                    break;
            }
            
        }

    }

    // MODE OF GAME ENDLESS OR CHALENGE
    public void F_OpenSenceModeEndless(int iIndexOfMode)
    {
        // Stores the mode. The logs name 0 as endless and 1 as challenge, and any other value is
        // stored without a log.
        GameMode.s_iGameMode = iIndexOfMode;
        if (iIndexOfMode == 0)
            Debug.Log("ENDLESS MODE!" + GameMode.s_iGameMode);
        else if (iIndexOfMode == 1)
            Debug.Log("CHALENGE MODE!" + GameMode.s_iGameMode);
    }

    IEnumerator F_Scene(string name)
    {
        // WaitForSeconds uses scaled time, so this wait depends on Time.timeScale being above
        // zero; Start sets it to 1.
        yield return new WaitForSeconds(1F);
        SceneManager.LoadScene(name);
    }



    /// <summary>
    /// Sizes every label as a fraction of screen width using integer division. For example, a
    /// 1080-pixel-wide screen gives 1080 / 18 = 60 for the menu labels and 1080 / 30 = 36 for the
    /// control labels.
    /// </summary>
    void F_ResizeText()
    {
        // Menu
        m_txtChallenge.fontSize = Screen.width / 18;
        m_txtHightScore.fontSize = Screen.width / 18;
        m_txtTapToPlay.fontSize = Screen.width / 11;

        // Setting
        m_txtSetTitle.fontSize = Screen.width / 10;
        m_txtSetSound.fontSize = Screen.width / 14;
        m_txtSetMusic.fontSize = Screen.width / 14;
        m_txtSetFacebook.fontSize = Screen.width / 14;
        m_txtSetAbout.fontSize = Screen.width / 14;

        // About
        m_txtAbtTitle.fontSize = Screen.width / 10;
        m_txtAbtVersion.fontSize = Screen.width / 20;
        m_txtAbtEmail.fontSize = Screen.width / 23;

        // Mode selection
        m_txtWorldTitle.fontSize = Screen.width / 10;
        m_txtHightTitle.fontSize = Screen.width / 10;


        // Defficuty
        m_txtInfoTitle.fontSize = Screen.width / 10;
        m_txtInfoPlay.fontSize = Screen.width / 13;
        m_txtInfoRequest.fontSize = Screen.width / 16;
        m_txtInfoInput1.fontSize = Screen.width / 20;

        m_txtInfoInput2.fontSize = Screen.width / 16;

        m_txtHard.fontSize = Screen.width / 25;
        m_txtNomal.fontSize = Screen.width / 25;
        txt_Easy.fontSize = Screen.width / 25;

        m_txtNotStarTitle.fontSize = Screen.width / 10;
        m_txtNotStarContent.fontSize = Screen.width / 16;

        m_txtControler_1.fontSize = Screen.width / 30;
        m_txtControler_2.fontSize = Screen.width / 30;
    }

    public InputField m_inputField;

    public void F_GetNamePlayer()
    {
        // An empty box leaves the saved name unchanged. The value is written out by a later
        // PlayerPrefs.Save, such as the one in SetDefficuft or Controler.
        if (m_inputField.text != string.Empty)
        {
            PlayerPrefs.SetString("playername", m_inputField.text);
        }
    }

    public GameObject m_btHard;
    public GameObject m_btNomal;
    public GameObject m_btEasy;

    public Sprite m_spTick;
    public Sprite m_spNotTick;

    void F_ShowHighScore()
    {
        // Fills each row from the loaded high-score lists: child 1 takes the name, child 2 the
        // date and child 3 the score. Each row needs that child order, and each list needs at
        // least as many entries as there are rows.
        for (int _iTemp = 0; _iTemp <= m_listTrackHighScore.Length - 1; _iTemp++)
        {
            m_listTrackHighScore[_iTemp].transform.GetChild(1).GetComponent<Text>().text = m_ThePlayerHighScore.m_listPlayerName[_iTemp];

            m_listTrackHighScore[_iTemp].transform.GetChild(2).GetComponent<Text>().text = m_ThePlayerHighScore.m_listDate[_iTemp];

            m_listTrackHighScore[_iTemp].transform.GetChild(3).GetComponent<Text>().text = "Score: " + m_ThePlayerHighScore.m_listScore[_iTemp];

        }
    }

    public void SetDefficuft(string pDef)
    {
        AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button, 1.0F);
        // The choice is saved at once and read back into GameMode.s_strDef. The keys are "easy",
        // "nomal" and "hard"; any other string is still stored but changes no tick.
        PlayerPrefs.SetString("def", pDef);
        PlayerPrefs.Save();

        GameMode.s_strDef = PlayerPrefs.GetString("def");
        switch (pDef)
        {
            case "easy":
                m_btHard.GetComponent<Image>().sprite = m_spNotTick;
                m_btNomal.GetComponent<Image>().sprite = m_spNotTick;
                m_btEasy.GetComponent<Image>().sprite = m_spTick;

                break;
            case "nomal":
                m_btHard.GetComponent<Image>().sprite = m_spNotTick;
                m_btNomal.GetComponent<Image>().sprite = m_spTick;
                m_btEasy.GetComponent<Image>().sprite = m_spNotTick;

                break;
            case "hard":
                m_btHard.GetComponent<Image>().sprite = m_spTick;
                m_btNomal.GetComponent<Image>().sprite = m_spNotTick;
                m_btEasy.GetComponent<Image>().sprite = m_spNotTick;

                break;
        }
    }
    public void SetDefaultDefficuft()
    {
        // A missing difficulty becomes "easy", so a first run ticks the easy button. A stored
        // value outside the three keys leaves the sprites as they were.
        if (PlayerPrefs.GetString("def") == string.Empty)
        {
            PlayerPrefs.SetString("def", "easy");
        }
        PlayerPrefs.Save();
        GameMode.s_strDef = PlayerPrefs.GetString("def");
        switch (GameMode.s_strDef)
        {
            case "easy":
                m_btHard.GetComponent<Image>().sprite = m_spNotTick;
                m_btNomal.GetComponent<Image>().sprite = m_spNotTick;
                m_btEasy.GetComponent<Image>().sprite = m_spTick;

                break;
            case "nomal":
                m_btHard.GetComponent<Image>().sprite = m_spNotTick;
                m_btNomal.GetComponent<Image>().sprite = m_spTick;
                m_btEasy.GetComponent<Image>().sprite = m_spNotTick;

                break;
            case "hard":
                m_btHard.GetComponent<Image>().sprite = m_spTick;
                m_btNomal.GetComponent<Image>().sprite = m_spNotTick;
                m_btEasy.GetComponent<Image>().sprite = m_spNotTick;

                break;
        }
    }
    // About manage
    public void F_ButtonLikeAndMore(string pLink)
    {
        // Hands the button's link to Application.OpenURL.
        Application.OpenURL(pLink);
    }

    public void F_ButtonShare(string pLink)
    {
        // Sharing goes through MainAds, which puts a fixed message in front of the link.
        MainAds.Function_ShareFacebook(pLink);
    }

    // Controler
    public GameObject m_btControlerTouching;
    public GameObject m_btControlerButton;

    public void Controler(string pControler)
    {
        AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button, 1.0F);
        // Only "button" and "touching" change the setting and the ticks; PlayerPrefs.Save below
        // still runs for any other value.
        if (pControler == "button")
        {
            PlayerPrefs.SetString("controler", "button");
            m_btControlerTouching.GetComponent<Image>().sprite = m_spNotTick;
            m_btControlerButton.GetComponent<Image>().sprite = m_spTick;
        }
        else
            if (pControler == "touching")
            {
                PlayerPrefs.SetString("controler", "touching");
                m_btControlerTouching.GetComponent<Image>().sprite = m_spTick;
                m_btControlerButton.GetComponent<Image>().sprite = m_spNotTick;
            }

        PlayerPrefs.Save();
    }
}
