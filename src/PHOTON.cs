using UnityEngine;

/// <summary>
/// The game's network manager on "PhotonOS". Connects with the version in "PhotonVersio", meets the
/// other players in the room named after the map and puts the player's own avatar at the spawn
/// point that the last door chose, with a kept dog beside it.
/// </summary>
public class PHOTON : Photon.MonoBehaviour
{
    public Transform[] spawnPisteet;
    public GameObject Batman;
    public int sijainti;
    public GameObject ZombiKameralle;
    public DogSet Koira;
    private NetworkCharacter omaHahmo;

    void Start()
    {
        PhotonNetwork.ConnectUsingSettings(PlayerPrefs.GetString("PhotonVersio"));
    }

    void OnJoinedLobby()
    {
        PhotonNetwork.JoinOrCreateRoom(PlayerPrefs.GetString("MinneSiirrytaan"), new RoomOptions(), TypedLobby.Default);
    }

    void OnJoinedRoom()
    {
        // OUTSIDE has a spawn point for each door that leads out, the prison one for each way in.
        string kartta = PlayerPrefs.GetString("MinneSiirrytaan");
        sijainti = 0;
        if (kartta == "OUTSIDE")
        {
            sijainti = PlayerPrefs.GetInt("KohtaOutside");
        }
        if (kartta == "PRISON")
        {
            sijainti = PlayerPrefs.GetInt("Kohta");
        }

        Vector3 paikka = spawnPisteet[sijainti].position;
        Batman.transform.position = paikka;
        Koira.placeDogHere(paikka);

        GameObject hahmo = PhotonNetwork.Instantiate("Catwoman", paikka, Quaternion.identity, 0);
        hahmo.name = "Catwoman";
        omaHahmo = hahmo.GetComponent<NetworkCharacter>();
        omaHahmo.omaPelaaja = true;
        omaHahmo.GivePlayerAName(PlayerPrefs.GetString("Player Name"));
        omaHahmo.OnkoKoira();
    }

    public bool OnkoMasteri()
    {
        return PhotonNetwork.isMasterClient;
    }

    public void katkaiseYhteysPhoton()
    {
        PhotonNetwork.Disconnect();
    }

    public void PiilotaBatman()
    {
        Batman.SetActive(false);
        omaHahmo.pelaajaZombiksiPoistaTama();
    }

    public void TeeHelikopteri()
    {
        Transform ilmassa = GetComponent<helicopterOS>().HelikopteriIlmassa.transform;
        GameObject kopteri = PhotonNetwork.Instantiate("NetworkChopper", ilmassa.position, ilmassa.rotation, 0);
        kopteri.GetComponent<NetworkChopper>().GiveChopperName(PlayerPrefs.GetString("Player Name"));
    }

    /// <summary>
    /// The master spawns the walking zombie with the player's name, the avatar leaves every client
    /// and this client's game turns to game over.
    /// </summary>
    public void MakeAWalkingZombiePlayer(Vector3 kohta)
    {
        omaHahmo.pelaajaMuuttuiZombiksMaster(kohta);
        omaHahmo.pelaajaZombiksiPoistaTama();
        GameObject.Find("OSuus").GetComponent<LetTheGameBegin>().PelaajaMuuttuiZompiks();
    }
}
