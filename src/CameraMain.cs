/*
 * Slides the camera toward m_vPoision at m_flSpeedMoveCamera units per second while m_blsAllowMove
 * is set.
 */
using UnityEngine;

public class CameraMain : MonoBehaviour
{

    public Vector3 m_vPoision;

    public bool m_blsAllowMove;

    public float m_flSpeedMoveCamera = 2;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        F_MoveCamera();
    }

    void F_MoveCamera()
    {
        if (m_blsAllowMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, m_vPoision, m_flSpeedMoveCamera * Time.deltaTime);
            // MoveTowards lands exactly on the target, so this test ends the move. Clearing
            // LevelSelection's flag as well stops a held swipe from chaining into the next page.
            if (transform.position == m_vPoision)
            {
                m_blsAllowMove = false;

                LevelSelection.Instance.m_bAllowMove = false;
            }
        }

    }
}
