/*
 * Opens a level when its button is tapped, using the same unlock rule that GroupLevel uses to pick
 * its sprites.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour
{

    private Vector2 m_vNewPosition;

    private Vector2 m_vOldPosition;

    public int m_iIndexLevel;

    void OnMouseDown()
    {
        m_vOldPosition = Input.mousePosition;
    }

    void OnMouseUp()
    {
        m_vNewPosition = Input.mousePosition;

        float _flAmplitude = Mathf.Abs(m_vNewPosition.x - m_vOldPosition.x);
        // A release counts as a tap only if it is within 20 pixels horizontally of the press, so a
        // page swipe in LevelSelection (over 80 pixels) never opens a level.
        if (_flAmplitude < 20.0F)
        {

            // The world and level are stored before the unlock test, so they stay set even when
            // the level does not open.
            GameMode.s_iIndexOfWorld = LevelSelection.s_iIndexOfWorldToLoad;
            GameMode.s_iIndexOfLevel = m_iIndexLevel;
            AudioManager.m_AudioManager_Sound.F_PlayOneShot(AudioManager.m_AudioManager_Sound.au_Button, 1.0F);
            // LEVEL 01
            if (m_iIndexLevel == 0 || int.Parse(Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_listLevelStar[GameMode.s_iIndexOfLevel]) > 0)
            {
                Debug.Log("THE WORLD " + GameMode.s_iIndexOfWorld + ", WITH LEVEL " + GameMode.s_iIndexOfLevel);
                ClassButton.F_OpenScene(ClassButton.SceneGameplay);
            }
            else if (m_iIndexLevel > 0 && int.Parse(Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_listLevelStar[GameMode.s_iIndexOfLevel]) == 0)
            {
                if (int.Parse(Main_Menu.m_theWorld[GameMode.s_iIndexOfWorld].m_listLevelStar[GameMode.s_iIndexOfLevel - 1]) > 0)
                    ClassButton.F_OpenScene(ClassButton.SceneGameplay);
                else
                    Debug.Log("CAN'T OPEN THIS LEVEL!");
            }
        }
    }
}
