/*
 * Runs the level-selection screen. A horizontal drag of more than 80 pixels sends CameraMain to
 * the next page among four fixed camera positions, and a row of four dots marks the current page.
 * Paging is gated by m_bAllowMove: a press sets it and CameraMain clears it on arrival, so each
 * press moves at most one page. Start also shows the total stars of the chosen world.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    private Vector2 m_vOldPosition;

    private Vector2 m_vNewPosition;

    public CameraMain m_CameraMain;

    //GAME LEVELS
    public Vector3 m_vCam1;
    public Vector3 m_vCam2;
    public Vector3 m_vCam3;
    public Vector3 m_vCam4;

    // Control level bar
	public Sprite[] m_sprLevelButton;
	public static LevelSelection Instance;
	
	public Sprite m_spDotOn;
	public Sprite m_spDotOffl;

    // Text total star
    public Text m_txtTotalStar;

    //WAIT MOVE CAMERA
    public float m_fTimeWait = 2F;
    public bool m_bAllowMove = true;

    public GameObject[] m_arrDot = new GameObject[4];
    public static int s_iIndexOfWorldToLoad = 0;
    void Start()
    {
        // Instance is the static handle CameraMain uses to clear m_bAllowMove.
        Instance = GetComponent<LevelSelection>();
        m_CameraMain.gameObject.transform.position = m_vCam1;
        ShowDot(1);
        // Font size scales with screen width. The star total below reads like "12/48" when
        // GameMode.s_iMaxLevelOfWorld is 15, at three stars for each level.
        m_txtTotalStar.fontSize = Screen.width / 16;
        // Show total star
        m_txtTotalStar.text = Main_Menu.m_theWorld[s_iIndexOfWorldToLoad].CountTotalStar().ToString() + "/" + 3 * (GameMode.s_iMaxLevelOfWorld + 1);
    }

    // Update is called once per frame
    void Update()
    {
        F_Input();
    }

    void F_Input()
    {

        if (Input.GetMouseButtonDown(0))
        {
            m_vOldPosition = Input.mousePosition;
            if (m_bAllowMove == false)
            {
                m_bAllowMove = true;
            }
        }

        if (Input.GetMouseButton(0))
        {
            m_vNewPosition = Input.mousePosition;
            float _flAmplitude = m_vNewPosition.x - m_vOldPosition.x;
            // A rightward drag steps back a page and a leftward one steps forward. The checks
            // compare exact positions and the camera has not moved yet this frame, so only one
            // branch fires. While the camera travels it matches no page, so no new target is set.
            if (_flAmplitude > 80.0F)
            {

                if (m_CameraMain.gameObject.transform.position == m_vCam4 && m_bAllowMove)
                {
                    m_CameraMain.m_vPoision = m_vCam3;
                    m_CameraMain.m_blsAllowMove = true;
                    ShowDot(3);
                }
                if (m_CameraMain.gameObject.transform.position == m_vCam3 && m_bAllowMove)
                {
                    m_CameraMain.m_vPoision = m_vCam2;
                    m_CameraMain.m_blsAllowMove = true;
                    ShowDot(2);
                }
                if (m_CameraMain.gameObject.transform.position == m_vCam2 && m_bAllowMove)
                {
                    m_CameraMain.m_vPoision = m_vCam1;
                    m_CameraMain.m_blsAllowMove = true;
                    ShowDot(1);
                }
            }
            else if (_flAmplitude < -80.0F)
            {
                if (m_CameraMain.gameObject.transform.position == m_vCam1 && m_bAllowMove)
                {
                    m_CameraMain.m_vPoision = m_vCam2;
                    m_CameraMain.m_blsAllowMove = true;
                    ShowDot(2);
                }
                if (m_CameraMain.gameObject.transform.position == m_vCam2 && m_bAllowMove)
                {
                    m_CameraMain.m_vPoision = m_vCam3;
                    m_CameraMain.m_blsAllowMove = true;
                    ShowDot(3);
                }
                if (m_CameraMain.gameObject.transform.position == m_vCam3 && m_bAllowMove)
                {
                    m_CameraMain.m_vPoision = m_vCam4;
                    m_CameraMain.m_blsAllowMove = true;
                    ShowDot(4);
                }
            }
        }

    }

	/// <summary>
	/// Plays the click sound before handing the scene name to ClassButton.
	/// </summary>
	public void F_OpenScenes(string _name)
    {
        AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button, 1.0F);
		ClassButton.F_OpenScene(_name);
	}

    void ShowDot(int pDot)
    {
        // pDot is 1-based: page 2 enlarges m_arrDot[1] to scale 0.5 with the on sprite and shrinks
        // the rest to 0.2.
        for (int i = 0; i <= m_arrDot.Length - 1; i++)
        {
            if (i == pDot - 1)
            {
                m_arrDot[i].transform.localScale = new Vector3(0.5F, 0.5F, 0.5F);
                m_arrDot[i].GetComponent<SpriteRenderer>().sprite = m_spDotOn;
            }
            else
            {
                m_arrDot[i].transform.localScale = new Vector3(0.2F, 0.2F, 0.2F);
                m_arrDot[i].GetComponent<SpriteRenderer>().sprite = m_spDotOffl;
            }
        }
    }



}
