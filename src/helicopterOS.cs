/*
 * Switches between the on-foot view and the helicopter flight. lennaHelikopterilla moves the
 * player and the airborne helicopter to their points, calls PHOTON's PiilotaBatman and
 * TeeHelikopteri, and swaps the models, cameras, canvas and buttons. takasKentalleHelikopterissa
 * saves OUTSIDE in LataaLeveli and loads that scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class helicopterOS : MonoBehaviour
{
	public GameObject HelikopteriMaassa;
	public GameObject HelikopteriIlmassa;
	public GameObject PelaajaKamera;
	public GameObject HelikopteriKamera;
	public GameObject Extras;
	public GameObject ExitButton;
	public GameObject PelaajaCanvas;
	public GameObject HelikopteriLahtopiste;
	public GameObject Pelaaja;
	public GameObject HelicopterReturnPoint;
	
	public void lennaHelikopterilla()
	{
		// Only objective 5 advances to 6. Any other value is left as it is, so repeated flights do
		// not move the objective.
		if(PlayerPrefs.GetInt("UActiveObjective") == 5)
		{
			PlayerPrefs.SetInt("UActiveObjective",6);
			GameObject.Find("TextObjectives").GetComponent<Objectives>().UpdateObjectives();
		}
		Pelaaja.transform.position = HelicopterReturnPoint.transform.position;
		HelikopteriIlmassa.transform.position = HelikopteriLahtopiste.transform.position;
		GetComponent<PHOTON>().PiilotaBatman();
		GetComponent<PHOTON>().TeeHelikopteri();
		HelikopteriMaassa.SetActive(false);
		HelikopteriIlmassa.SetActive(true);
		PelaajaKamera.SetActive(false);
		HelikopteriKamera.SetActive(true);
		Extras.SetActive(true);
		PelaajaCanvas.SetActive(false);
		ExitButton.SetActive(true);
		// Muuttujat is optional here, so the event is posted only when that object exists.
		if(GameObject.Find("Muuttujat") != null)
		{
			GameObject.Find("Muuttujat").GetComponent<muuttujat>().postEventID(44);
		}
	}
	
	public void takasKentalleHelikopterissa()
	{
		PlayerPrefs.SetString("LataaLeveli","OUTSIDE");
    	SceneManager.LoadScene("OUTSIDE");
	}
}
