/*
 * Moves the player between scenes. Each loader writes the destination to MinneSiirrytaan,
 * disconnects through the PHOTON component on PhotonOS, shows the loading canvas if one was found,
 * stores the scene name in LataaLeveli, and then calls PhotonNetwork.LoadLevel. LataaLeveli is
 * what aanilaite reads to choose music and what Reset reloads. The Ulos methods also write a
 * different KohtaOutside value for each exit, and some loaders advance UActiveObjective.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 

public class theDoors : MonoBehaviour {

    public GameObject PhotonOS;
    public GameObject BlackCanvas;

    // Use this for initialization
    void Start () {
        // Replaces any inspector value with the LoadingCanvas resource. Resources.Load gives null
        // when there is none, which the guard in each loader allows for.
        BlackCanvas = Resources.Load("LoadingCanvas") as GameObject;
    }
	
	/// <summary>
	/// Reloads whatever scene LataaLeveli names, with MinneSiirrytaan set to LATARI.
	/// </summary>
	public void Reset () {
        PlayerPrefs.SetString("MinneSiirrytaan", "LATARI");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PhotonNetwork.LoadLevel(PlayerPrefs.GetString("LataaLeveli"));
       
	}

    public void LataaPrison()
    {
        // Resets KohtaOutside to 0, a value none of the Ulos methods write.
        PlayerPrefs.SetInt("KohtaOutside", 0);
        PlayerPrefs.SetString("MinneSiirrytaan", "PRISON");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        // LataaLeveli is written before the load, so the next scene's aanilaite reads the new
        // name.
        PlayerPrefs.SetString("LataaLeveli", "PRISON");
        PhotonNetwork.LoadLevel("PRISON");
    }

    public void BackInThePrison()
    {
        PlayerPrefs.SetString("MinneSiirrytaan", "PRISON");
        // Of the loaders here, this is the only one that writes Kohta.
        PlayerPrefs.SetInt("Kohta", 1);
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "PRISON");
        PhotonNetwork.LoadLevel("PRISON");
    }

    public void LataaSpaceship()
    {
        // Advances the objective only from exactly 9, so 9 becomes 10 and any other value, higher
        // or lower, is kept.
        if (PlayerPrefs.GetInt("UActiveObjective") == 9) { PlayerPrefs.SetInt("UActiveObjective", 10); }
        PlayerPrefs.SetString("MinneSiirrytaan", "SPACESHIP");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "SPACESHIP");
        PhotonNetwork.LoadLevel("SPACESHIP");
    }

    public void LataaSpaceshipUlos()
    {
        // Each exit writes its own KohtaOutside value: 1 for house 1, 2 for the spaceship, 3 for
        // the city market, 4 for house 2 and 5 for house 3.
        PlayerPrefs.SetInt("KohtaOutside", 2);
        PlayerPrefs.SetString("MinneSiirrytaan", "OUTSIDE");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "OUTSIDE");
        PhotonNetwork.LoadLevel("OUTSIDE");
    }

    public void LataaValianimaatio()
    {
        // The cutscene runs only the first time. The flag is set before loading, so later calls go
        // straight to LataaPiha.
        if (PlayerPrefs.GetInt("Valianimaatio") < 1) 
        {
            PlayerPrefs.SetInt("Valianimaatio", 1);
            PlayerPrefs.SetString("MinneSiirrytaan", "CUTSCENE_HELICOPTER");
            PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
            // This path shows no loading canvas and leaves LataaLeveli at its previous value.
            PhotonNetwork.LoadLevel("CUTSCENE_HELICOPTER");
        }
        else
        {
            LataaPiha();
        }
    }

    public void LataaHouseNr1()
    {
        PlayerPrefs.SetString("MinneSiirrytaan", "HOUSE_1");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "HOUSE_1");
        PhotonNetwork.LoadLevel("HOUSE_1");
    }

    public void LataaHouseNr1Ulos()
    {
        PlayerPrefs.SetInt("KohtaOutside", 1);
        PlayerPrefs.SetString("MinneSiirrytaan", "OUTSIDE");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "OUTSIDE");
        PhotonNetwork.LoadLevel("OUTSIDE");
    }

    public void LataaHouseNr2()
    {
        PlayerPrefs.SetString("MinneSiirrytaan", "HOUSE_2");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "HOUSE_2");
        PhotonNetwork.LoadLevel("HOUSE_2");
    }

    public void LataaHouseNr2Ulos()
    {
        PlayerPrefs.SetInt("KohtaOutside", 4);
        PlayerPrefs.SetString("MinneSiirrytaan", "OUTSIDE");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "OUTSIDE");
        PhotonNetwork.LoadLevel("OUTSIDE");
    }

    public void LataaHouseNr3()
    {
        PlayerPrefs.SetString("MinneSiirrytaan", "HOUSE_3");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "HOUSE_3");
        PhotonNetwork.LoadLevel("HOUSE_3");
    }

    public void LataaHouseNr3Ulos()
    {
        PlayerPrefs.SetInt("KohtaOutside", 5);
        PlayerPrefs.SetString("MinneSiirrytaan", "OUTSIDE");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "OUTSIDE");
        PhotonNetwork.LoadLevel("OUTSIDE");
    }

    public void LataaSittari()
    {
        PlayerPrefs.SetString("MinneSiirrytaan", "CITYMARKET");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "CITYMARKET");
        PhotonNetwork.LoadLevel("CITYMARKET");
    }

    public void LataaSittariUlos()
    {
        PlayerPrefs.SetInt("KohtaOutside", 3);
        PlayerPrefs.SetString("MinneSiirrytaan", "OUTSIDE");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "OUTSIDE");
        PhotonNetwork.LoadLevel("OUTSIDE");
    }


    public void LataaPiha()
    {
        // Raises the objective to at least 4 and never lowers it: 2 becomes 4, and 6 stays 6.
        if (PlayerPrefs.GetInt("UActiveObjective") < 4)
        {
            PlayerPrefs.SetInt("UActiveObjective", 4);
        }
        // Trigger objects that wake after this no longer show their tutorial arrow, since they
        // treat only 0 as unseen.
        PlayerPrefs.SetInt("TutorialSeenButton", 1);
        PlayerPrefs.SetString("MinneSiirrytaan", "OUTSIDE");
        PhotonOS.GetComponent<PHOTON>().katkaiseYhteysPhoton();
        if (BlackCanvas != null) { Instantiate(BlackCanvas); }
        PlayerPrefs.SetString("LataaLeveli", "OUTSIDE");
        PhotonNetwork.LoadLevel("OUTSIDE");
    }

}
