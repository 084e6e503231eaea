/*
 * Keeps this object alive across scene loads from Awake on.
 */
using UnityEngine;

public class dontDestroyOnLoad : MonoBehaviour {

	void Awake () {
        DontDestroyOnLoad(this.gameObject);
    }
}
