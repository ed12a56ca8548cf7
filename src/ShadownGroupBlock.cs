/*
 * Drops a block group straight down onto the ground limits stored in Main_Gameplay.
 */
using UnityEngine;

public class ShadownGroupBlock : MonoBehaviour
{
    public int LIMIT_Bottom;

    public int _index;
    private Main_Gameplay _mainGameplay;

    public int int_MinDistanceToGround = 20;



    void Awake()
    {
        _mainGameplay = GameObject.Find("Code").GetComponent<Main_Gameplay>();
        F_FindLimit();
        //Update poision block
        F_UpdatePosition();
    }

    private void F_FindLimit()
    {
        //Limit Bottom and minimum distance to ground

        LIMIT_Bottom = Mathf.RoundToInt(transform.GetChild(0).position.y);
        int_MinDistanceToGround = 20;
        // Finds the smallest gap between a child's rounded y and ar_LimitGround at its rounded x.
        // The search starts from 20, so larger gaps are ignored, and on ties the later child wins.
        for (int i = 0; i <= transform.childCount - 1; i++)
        {
            int _distance = Mathf.RoundToInt(transform.GetChild(i).position.y) - _mainGameplay.ar_LimitGround[Mathf.RoundToInt(transform.GetChild(i).position.x)];
            if (int_MinDistanceToGround >= _distance)
            {
                int_MinDistanceToGround = _distance;
                _index = i;
            }
        }
    }

    public void F_UpdatePosition()
    {
        F_FindLimit();
        // Example: a child at y 10 over a limit of 2 has a gap of 8, so the group moves down 7 and
        // that child ends at y 3, one unit above the limit.
        transform.position -= new Vector3(0, int_MinDistanceToGround - 1, 0);
    }
}
