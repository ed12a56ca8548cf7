using UnityEngine;
using UnityEngine.UI;
public class ButtonWorld : MonoBehaviour
{
    public Text m_txtTitle;
    public Text m_txtStar;
    // Use this for initialization
    void Start ()
    {
        m_txtTitle.fontSize = Screen.width / 12;
        m_txtStar.fontSize = Screen.width / 25;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
