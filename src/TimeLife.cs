using UnityEngine;

public class TimeLife : MonoBehaviour
{
	public float fl_TimeLife =0.5f;
	// Update is called once per frame
	void Update ()
	{
		// Counts down in scaled time and destroys the object at zero.
		fl_TimeLife-=Time.deltaTime;

		if(fl_TimeLife<=0)
		{
			F_Destroy();
		}
	}
	
	public void F_Destroy()
	{
		Destroy(gameObject);	
	}
}
