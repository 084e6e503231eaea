/*
 * Keeps the player's bullet and kill counts, stores them in PlayerPrefs, and writes them to two UI
 * texts and the CanvasLobbyLoader stats panel. When bullets run out, the shoot button is hidden
 * and the collect-bullets button is shown. Running totals of collected and fired bullets also
 * build up in PlayerPrefs and go to addPlayerStats on muuttujat: on every kill, and from bullet
 * changes at most once per two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class bulletsAndKills : MonoBehaviour {

	public int BULLETS;
	public int KILLS;
	public GameObject TextBulletsLocal;
	public GameObject TextKills;
	public GameObject ShootButton;
	public GameObject CollectBulletsButton;
	private float aikaViimeksi = 0;
	public GameObject STATS;

	void Start () {
		TextBulletsLocal.GetComponent<Text> ().text = string.Empty;
		TextKills.GetComponent<Text> ().text = string.Empty;

		// GetInt returns 0 for a missing key, so a first run starts with zero bullets and kills.
		BULLETS = PlayerPrefs.GetInt ("BN");
		BulletArvoksi( BULLETS );
		KILLS = PlayerPrefs.GetInt ("KN");
		KillsArvoksi( KILLS );
		// Because aikaViimeksi starts at 0, this first refresh also sends stats right away.
		paivitaLuotiNappi ();
	}


	public void UpdateBulletUI( int lisaa ) {
		int bulletsCollectedTest = PlayerPrefs.GetInt ("bulletsCollectedT");
		bulletsCollectedTest += lisaa;
		PlayerPrefs.SetInt ("bulletsCollectedT", bulletsCollectedTest);
		BULLETS = BULLETS + lisaa;
		BulletArvoksi( BULLETS );
		paivitaLuotiNappi ();
	}

	public void UpdateBulletVahennaUI( int vahenna ) {
		int shotsFiredTest = PlayerPrefs.GetInt ("shotsFiredT");
		shotsFiredTest += vahenna;
		PlayerPrefs.SetInt ("shotsFiredT", shotsFiredTest);
		// Nothing clamps the result; any value at or below zero shows the collect button instead
		// of the shoot button.
		BULLETS = BULLETS - vahenna;
		BulletArvoksi( BULLETS );
		paivitaLuotiNappi ();
	}

	public void UpdateKillsUI( int lisaa ) {

		Debug.Log ("Lisätään Kills " + lisaa + " ajassa " + Time.time );
		// Moving the throttle window two seconds ahead stops paivitaLuotiNappi from sending a
		// second update right after this one.
		aikaViimeksi = Time.time + 2;

		int a = PlayerPrefs.GetInt ("bulletsCollectedT");
		int b = PlayerPrefs.GetInt ("shotsFiredT");
		GameObject.Find ("Muuttujat").GetComponent<muuttujat> ().addPlayerStats ( lisaa ,  0 , b , a );


		KILLS = KILLS + lisaa;
		KillsArvoksi( KILLS );

		// Kills are saved here directly, while bullets are saved in paivitaLuotiNappi.
		PlayerPrefs.SetInt ("KN", KILLS );
	}

	public void BulletArvoksi( int arvo ) {
		TextBulletsLocal.GetComponent<Text> ().text = "BULLETS " + arvo.ToString() + "";


		STATS.GetComponent<CanvasLobbyLoader> ().logText [2].GetComponent<Text> ().text = "Bullets <color=#ffffff>" + arvo.ToString() + "</color>" + ""; 
	}


	public void KillsArvoksi( int arvo ) {

		string koiranNimi = PlayerPrefs.GetString ("Dog Name");

		// GetString returns an empty string for a missing key, so with no saved dog name only the
		// count is shown; otherwise the name goes on a second line.
		if (koiranNimi == string.Empty ) {
			TextKills.GetComponent<Text>().text = "KILLS " + arvo.ToString () + ""; 
		} else {
			TextKills.GetComponent<Text>().text = "KILLS " + arvo.ToString () + "" + "\n" + koiranNimi.ToUpper() + " (DOG)"; 
		}

		STATS.GetComponent<CanvasLobbyLoader> ().logText [1].GetComponent<Text> ().text = "Kills <color=#ffffff>" + arvo.ToString () + "</color>" + ""; 
	}





	private void paivitaLuotiNappi() {

		PlayerPrefs.SetInt ("BN" , BULLETS );

		if ( BULLETS > 0 ) {
			ShootButton.SetActive (true);
			CollectBulletsButton.SetActive (false);
		} else {
			ShootButton.SetActive (false);
			CollectBulletsButton.SetActive (true);
		}

		// For example, a change at 10.0 s sends stats and sets aikaViimeksi to 12.0, so changes
		// before then only update BN and the UI.
		if (Time.time > aikaViimeksi ) {

			aikaViimeksi = Time.time + 2;
			Debug.Log ("Lähetetään shots,luodit tiedot serverille "  + aikaViimeksi );

			int a = PlayerPrefs.GetInt ("bulletsCollectedT");
			int b = PlayerPrefs.GetInt ("shotsFiredT");
			GameObject.Find ("Muuttujat").GetComponent<muuttujat> ().addPlayerStats ( 0 ,  0 , b , a );

		}
	}



}
