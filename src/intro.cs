/*
 * Sends the start button to the LATARI scene and stores its target in LataaLeveli. The target is
 * NAME when the player name or uid is empty or a placeholder. It is the saved MinneSiirrytaan when
 * an objective is in progress, and PRISON otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class intro : MonoBehaviour {
	
	private int ActiveObjective;
	
	private float aika;
	
	void Start()
	{
		// The objective is read only once, so changes made after Start are not seen by AloitaPeli.
		ActiveObjective = PlayerPrefs.GetInt("UActiveObjective");
		aika = Time.time;
	}
	public void AloitaPeli()
	{
		// Presses within 0.2 seconds of Start are ignored.
		if(Time.time > aika + 0.2f)
		{
			string uid = PlayerPrefs.GetString("uid");
			string Pname = PlayerPrefs.GetString("Player Name");
			
			if(Pname == string.Empty || Pname == "Name" || Pname == "Unknown" || uid == string.Empty)
			{
				PlayerPrefs.SetString("LataaLeveli","NAME");
   				SceneManager.LoadScene("LATARI");
			}else if(ActiveObjective > 0){
				PlayerPrefs.SetString("LataaLeveli", PlayerPrefs.GetString("MinneSiirrytaan"));
		    	SceneManager.LoadScene("LATARI");
		    }else
		    {
		    	PlayerPrefs.SetString("MinneSiirrytaan", "PRISON");
		    	PlayerPrefs.SetString("LataaLeveli","PRISON");
		    	SceneManager.LoadScene("LATARI");
		    }
		}
	}
}
