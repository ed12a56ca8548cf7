/*
 * Handles clicks on world-space menu buttons by comparing this object with the shared button
 * references held in ClassButton. Pressing pushes the button away along z, and releasing moves it
 * back by the same amount, so a full click leaves it where it started. On release, PLAY and BACK
 * give MoveCamera a target position from Main_Menu and turn its movement on, while the two mode
 * buttons open the gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button : MonoBehaviour
{
    public string _Scene;
    private Main_Menu _mainMenu;
    private MoveCamera _moveCamera;
	
    void Start()
    {
        // Both lookups need objects named exactly "Code" and "Main Camera" in the scene.
        _mainMenu = GameObject.Find("Code").GetComponent<Main_Menu>();
        _moveCamera = GameObject.Find("Main Camera").GetComponent<MoveCamera>();
    }

    void OnMouseUp()
    {
        if (gameObject == ClassButton.sBt_PLAY)
        {
            // HIEN DANG TRONG MAN HINH MENU
            transform.position += new Vector3(0, 0, 0.5F);
            _moveCamera.Vt_GoadPosion = _mainMenu.tran_SelectionMode;
            _moveCamera.bl_Move = true;
        }
        if (gameObject == ClassButton.sBt_SETTING)
        {
            // HIEN DANG TRONG MAN HINH MENU
            transform.position += new Vector3(0, 0, 0.5F);
        }
		
		if (gameObject == ClassButton.sBt_MORE)
        {
			// HIEN DANG TRONG MAN HINH MENU
            transform.position += new Vector3(0, 0, 0.5F);
        }
       
        if (gameObject == ClassButton.sBt_ModeClass)
        {
            transform.position += new Vector3(0, 0, 0.5F);
            ClassButton.F_OpenScene(ClassButton.SceneGameplay);
        }
        if (gameObject == ClassButton.sBt_ModeTime)
        {
            transform.position += new Vector3(0, 0, 0.5F);
            ClassButton.F_OpenScene(ClassButton.SceneGameplay);
        }

        if (gameObject == ClassButton.sBt_BACK)
        {
            transform.position += new Vector3(0, 0, 0.05F);
            _moveCamera.Vt_GoadPosion = _mainMenu.tran_Menu;
            _moveCamera.bl_Move = true;
            
        }
    }

    void OnMouseDown()
    {
        // BACK moves by 0.05 instead of 0.5, and OnMouseUp undoes each amount exactly.
        if (gameObject == ClassButton.sBt_BACK)
        {
            transform.position -= new Vector3(0, 0, 0.05F);
        }
        else
        {
            transform.position -= new Vector3(0, 0, 0.5F);
        }

    }
	

}
