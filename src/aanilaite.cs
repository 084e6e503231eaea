/*
 * Picks a music number from the stored level name, and swaps the playing music only when that
 * number differs from the one stored last time.
 */
using UnityEngine;

public class aanilaite : MonoBehaviour {
    private int tilanne = 0;
    private int tilanneLast = 0;

    public GameObject EKAMUSA;
    public GameObject TOKAMUSA;
    public GameObject KOLMASMUSA;
    public GameObject NELJASMUSA;

  

	// Use this for initialization 
	void Start () 
    {
        // Reset to 0 first, so NAME and any unknown name give 0. When the last number differed, 0
        // removes the music and spawns none.
        PlayerPrefs.SetInt("Sound", 0);
        string nimi = PlayerPrefs.GetString("LataaLeveli");
        Debug.Log("LAtaa leveli " + nimi);
        if (nimi == "NAME") { PlayerPrefs.SetInt("Sound", 0); }
        if (nimi == "PRISON") { PlayerPrefs.SetInt("Sound", 1); }
        if (nimi == "OUTSIDE") { PlayerPrefs.SetInt("Sound", 2); }
        if (nimi == "CITYMARKET" || nimi == "HOUSE_1" || nimi == "HOUSE_2" || nimi == "HOUSE_3") { PlayerPrefs.SetInt("Sound", 3); }
        if (nimi == "SPACESHIP") { PlayerPrefs.SetInt("Sound", 4); }


        tilanne = PlayerPrefs.GetInt("Sound");
        tilanneLast = PlayerPrefs.GetInt("SoundLast");

        // Equal numbers leave the scene alone. Going from OUTSIDE to HOUSE_1 changes 2 to 3 and
        // spawns KOLMASMUSA, while HOUSE_1 to HOUSE_2 stays at 3 and does nothing.
        if (tilanne != tilanneLast)
        {
            // Stored before spawning, so the next scene compares against this choice.
            PlayerPrefs.SetInt("SoundLast", tilanne);
            if (GameObject.Find("PRISONTIME(Clone)")) { Destroy(GameObject.Find("PRISONTIME(Clone)")); }
            if (GameObject.Find("WORLDHASGONEMAD(Clone)")) { Destroy(GameObject.Find("WORLDHASGONEMAD(Clone)")); }
            if (GameObject.Find("INSIDETHEHOUSE(Clone)")) { Destroy(GameObject.Find("INSIDETHEHOUSE(Clone)")); }
            if (GameObject.Find("MAINTHEME(Clone)")) { Destroy(GameObject.Find("MAINTHEME(Clone)")); }

            if (tilanne == 1) { Instantiate(EKAMUSA); }
            if (tilanne == 2) { Instantiate(TOKAMUSA); }
            if (tilanne == 3) { Instantiate(KOLMASMUSA); }
            if (tilanne == 4) { Instantiate(NELJASMUSA); }

        }
    }

}
