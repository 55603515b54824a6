/*
 * Toggles the Light each `time` seconds. Flicker counts timer down frame by frame, then resets it
 * and starts itself again by name, so each toggle runs in a new coroutine.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour {

	float timer;
	public float time = 0.05f;
	
	void Start () {

		timer = time;

		StartCoroutine("Flicker");
	}
	
	IEnumerator Flicker()
	{
		// Change light's state
		GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
 	
		while (timer > 0)
		{
            timer -= Time.deltaTime;
			yield return 0;
		}

		timer = time;

		StartCoroutine("Flicker");
    }
	
}
