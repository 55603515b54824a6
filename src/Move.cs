/*
 * Moves the object forward along its local axis at moveSpeed units per second and plays one
 * ricochet sound 0.7–1.5 seconds after Start.
 */
using UnityEngine;

public class Move : MonoBehaviour {
    public float moveSpeed = 10;
	
	void Start () {
        Invoke("PlayRicochet", Random.Range(0.7f, 1.5f));
	}
	
	void Update () {
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
	
	}
    public void PlayRicochet() {
        GamePlayR.gameSoundResPlay.PlayRicochet();
    }
}
