/*
 * Removes itself if Valianimaatio is already saved above zero. Otherwise, when a Player-tagged
 * collider stays in its trigger, it sets that flag, disconnects through PHOTON and loads
 * CUTSCENE_HELICOPTER.
 */
using UnityEngine;

public class cutSceneTrigger : MonoBehaviour {

	public GameObject PhotonOS;
	
	// Use this for initialization
	void Start () {
		int Valianimaatio = PlayerPrefs.GetInt ("Valianimaatio");
		Debug.Log ("Välianimaatio on " + Valianimaatio);
		if (Valianimaatio > 0) {
			Destroy (gameObject);
		}
	}

	void OnTriggerStay ( Collider other ) {
		if (other.tag == "Player") {
			// Saving the flag first means the cutscene trigger destroys itself on later loads
			// instead of firing again.
			PlayerPrefs.SetInt ("Valianimaatio" , 1);
			PlayerPrefs.SetString ("MinneSiirrytaan" , "CUTSCENE_HELICOPTER");
			PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton ();  
            PhotonNetwork.LoadLevel("CUTSCENE_HELICOPTER");
			Destroy (gameObject);
		}
	}

	
}
