/*
 * Plays one of three shot clips at a random volume between 0.08 and 0.15, on Start unless
 * NotInTheStart is set, or whenever Sound is called.
 */
using UnityEngine;

public class bulletSound : MonoBehaviour {


	public AudioClip shootSound1;
	public AudioClip shootSound2;
	public AudioClip shootSound3;
	public bool NotInTheStart = false;

	void Start () {
		if (!NotInTheStart) {
			Sound ();
		}
	}

	public void Sound () {
		// Integer Random.Range excludes its upper bound, so v is 1 to 4; clamping 4 to 3 makes the
		// third clip twice as likely as each of the others.
		int v = Random.Range (1, 5);
		if (v > 3) {
			v = 3;
		}
	
		if (v == 1) {
			GetComponent<AudioSource> ().PlayOneShot (shootSound1, Random.Range(0.08f,0.15f));
		}

		if (v == 2) {
			GetComponent<AudioSource> ().PlayOneShot (shootSound2, Random.Range(0.08f,0.15f));
		}

		if (v == 3) {
			GetComponent<AudioSource> ().PlayOneShot (shootSound3, Random.Range(0.08f,0.15f));
		}
	}

}
