/*
 * Each time the object is enabled, this polls every half second until its particle system and all
 * children have finished, then deactivates or destroys the object according to OnlyDeactivate.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;

	void OnEnable() {
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true) {
			yield return new WaitForSeconds(0.5f);
			if(!GetComponent<ParticleSystem>().IsAlive(true))
			{
				if (OnlyDeactivate) {
					gameObject.SetActive(false);
				}
				else
					Destroy(this.gameObject);

				break;
			}
		}
	}
}
