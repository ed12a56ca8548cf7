/*
 * Numbers and colours one page of level buttons. Each child "Level (i)" of this group gets the
 * level index 16 * m_iIndexGroupLevel + i, a 1-based label, and a sprite picked from the star
 * count saved for that level in the world chosen in LevelSelection.
 */
using UnityEngine;

public class GroupLevel : MonoBehaviour
{
    private LevelSelection m_levelSelection;

    public int m_iIndexGroupLevel;


	// Use this for initialization
	void Start ()
    {
        m_levelSelection = GameObject.Find("Code").GetComponent<LevelSelection>();
        F_SetIndexForButtonLevel();
        Debug.Log("Level " + GameMode.s_iIndexOfLevel);
    }

    void F_SetIndexForButtonLevel()
    {
        for (int i = 0; i <= transform.childCount - 1; i++)
        {
            GameObject _obj = transform.FindChild("Level (" + i + ")").gameObject;
            _obj.GetComponent<LevelButton>().m_iIndexLevel = 16 * m_iIndexGroupLevel + i;
            _obj.GetComponentInChildren<TextMesh>().text = (16 * m_iIndexGroupLevel + i + 1).ToString();
            Debug.Log("Level " + (16 * m_iIndexGroupLevel + i));

            // The star count also serves as an index into m_sprLevelButton. Sprite 4 marks a
            // playable level with no stars yet, such as level 0, or level 17 when level 16 has
            // stars. A zero-star level that follows a zero-star one keeps sprite 0.
            int _star = int.Parse(Main_Menu.m_theWorld[LevelSelection.s_iIndexOfWorldToLoad].m_listLevelStar[16 * m_iIndexGroupLevel + i]);

            _obj.GetComponent<SpriteRenderer>().sprite = m_levelSelection.m_sprLevelButton[_star];

            if (16 * m_iIndexGroupLevel + i == 0 && _star == 0)
                _obj.GetComponent<SpriteRenderer>().sprite = m_levelSelection.m_sprLevelButton[4];
            // SET DEFAULT TO UNLOCK
            if (16 * m_iIndexGroupLevel + i > 0 && _star == 0)
            {
                int _starPreviousLevel = int.Parse(Main_Menu.m_theWorld[LevelSelection.s_iIndexOfWorldToLoad].m_listLevelStar[16 * m_iIndexGroupLevel + i - 1]);
                if (_starPreviousLevel > 0)
                    _obj.GetComponent<SpriteRenderer>().sprite = m_levelSelection.m_sprLevelButton[4];
            }
        }
    }
}
