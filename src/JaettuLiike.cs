/*
 * Keeps a networked player copy in step with a named avatar object through Photon RPCs. The copy
 * with TamaOnOmaPelaaja set samples that avatar every 0.2 s in TsekkaaLiike and broadcasts its
 * position and rotation. The other copies receive these in MoveAlfredTheAgent and
 * RotateAlfredTheAgent, walk there with a NavMeshAgent, and turn toward YON in Update once
 * stopped. The remaining public methods each wrap one RPC, for names, shots, feed messages, energy
 * and removal.
 */
using UnityEngine.AI;
using UnityEngine;
using UnityEngine.UI;

public class JaettuLiike : MonoBehaviour {
    public GameObject PlayerMesh;
    public GameObject PlayerNameField;
    public GameObject luoti;
    public GameObject PelaajaDown;
    public GameObject energyCanvas;
    public Slider energySlider;
    
    /// <summary>
    /// True on the sending copy. False on remote copies, which are the only ones that get a visible
    /// mesh and an enabled NavMeshAgent.
    /// </summary>
    public bool TamaOnOmaPelaaja;
    private bool saaKaantya = false;
    private GameObject OmaPelaajaGameObject;
    /// <summary>
    /// Target rotation that remote copies turn toward once their agent has stopped.
    /// </summary>
    private Quaternion YON;
    private NavMeshAgent agent;
    private PhotonView myPhotonView;
    /// <summary>
    /// Counts consecutive checks in which this object's x and z equal the avatar's.
    /// </summary>
    private int tsekit;
    private string pelaajanNimi;


    // Use this for initialization
    void Start () {
        pelaajanNimi = PlayerPrefs.GetString("Player Name");
        PlayerMesh.SetActive(false);
        if (!TamaOnOmaPelaaja)
        {
            PlayerMesh.SetActive(true);
            GetComponent<NavMeshAgent>().enabled = true;
            agent = GetComponent<NavMeshAgent>();
            agent.Warp(transform.position);
        }
        saaKaantya = false;
        myPhotonView = GetComponent<PhotonView>();
        if (TamaOnOmaPelaaja)
        {
            string minunNimi = PlayerPrefs.GetString("Player Name");
            if (minunNimi != string.Empty)
            {
                GivePlayerAName(minunNimi);
            }
            InvokeRepeating("TsekkaaLiike", 0f, 0.2f);
            Invoke("saaKaantyaNyt", 2f);
        }
        Invoke("UpdatePlayersAtStart", 0.3f);
    }

    private void saaKaantyaNyt()
    {
        saaKaantya = true;
    }

    private void UpdatePlayersAtStart()
    {
        myPhotonView.RPC("UpdatePlayers", PhotonTargets.All);
    }

    [PunRPC]
    void UpdatePlayers()
    {
        if (OmaPelaajaGameObject != null && agent != null)
        {
            agent.SetDestination(OmaPelaajaGameObject.transform.position);
        }
    }

    /// <summary>
    /// Other clients receive the name buffered, so players who join later also see it. The sender's
    /// own name field is left unchanged.
    /// </summary>
    public void GivePlayerAName(string annaNimi)
    {
        if (annaNimi == string.Empty)
        {
            annaNimi = "Unknown";
        }
        myPhotonView.RPC("updatePlayerName", PhotonTargets.OthersBuffered, annaNimi);
    }

    [PunRPC]
    void updatePlayerName(string tamaNimi)
    {
        PlayerNameField.SetActive(true);
        PlayerNameField.GetComponentInChildren<Text>().text = tamaNimi;
    }

    /// <summary>
    /// Any stored dogState other than 2 makes every other client, including later joiners, run
    /// DogRemover.poistaKoira on this object.
    /// </summary>
    public void OnkoKoira()
    {
        int koiraa = PlayerPrefs.GetInt("dogState");
        if (koiraa != 2)
        {
            myPhotonView = GetComponent<PhotonView>();
            myPhotonView.RPC("eiKoiraa", PhotonTargets.OthersBuffered);
        }
    }

    [PunRPC]
    public void eiKoiraa()
    {
        GetComponent<DogRemover>().poistaKoira();
    }

    void TsekkaaLiike()
    {

        // Until the avatar exists, the method only keeps looking for it. Once it is found, its
        // current rotation becomes the starting YON.
        if (OmaPelaajaGameObject == null)
        {
            if (GameObject.Find("Batman") != null)
            {
                OmaPelaajaGameObject = GameObject.Find("Batman");
                YON = transform.rotation;
            }
        }
        else
        {
            if (saaKaantya)
            {
                if  (GameObject.Find("BatmanAnim") != null)
                {
                    if (transform.rotation != GameObject.Find("BatmanAnim").transform.rotation)
                    {
                        myPhotonView.RPC("RotateAlfredTheAgent", PhotonTargets.All, GameObject.Find("BatmanAnim").transform.rotation);
                    }
                }
            }

           if (transform.position.x == OmaPelaajaGameObject.transform.position.x && transform.position.z == OmaPelaajaGameObject.transform.position.z)
            {
                tsekit = tsekit + 1;
                // With matching x and z, the move is resent only on every tenth check. tsekit
                // counts 1 to 10, the tenth passes > 9 and resets to 0, so this happens about once
                // every 2 s at the 0.2 s interval.
                if (tsekit >9)
                {

                    myPhotonView.RPC("MoveAlfredTheAgent", PhotonTargets.All, OmaPelaajaGameObject.transform.position.x, OmaPelaajaGameObject.transform.position.y, OmaPelaajaGameObject.transform.position.z);
                    tsekit = 0;
                }
            }
            else
            {
                myPhotonView.RPC("MoveAlfredTheAgent", PhotonTargets.All, OmaPelaajaGameObject.transform.position.x, OmaPelaajaGameObject.transform.position.y, OmaPelaajaGameObject.transform.position.z);
            }

        }

    }

    [PunRPC]
    void RotateAlfredTheAgent(Quaternion yRotaatio)
    {
        YON = yRotaatio;
    }


    [PunRPC]
    void MoveAlfredTheAgent(float xPosition, float yPosition, float zPosition)
    {
        if (agent != null)
        {
           agent.SetDestination(new Vector3(xPosition, yPosition, zPosition));
        }
    }


    void Update()
    {
        if (!TamaOnOmaPelaaja)
        {
            // Remote copies turn only when the path is computed, the remaining distance is within
            // stopping distance, and the agent has no path or no velocity.
            if (!agent.pathPending)
            {
                if (agent.remainingDistance <= agent.stoppingDistance)
                {
                    if (!agent.hasPath || agent.velocity.sqrMagnitude == 0f)
                    {

                        if (transform.rotation != YON)
                        {
                            // This is 200 degrees per second. At 60 frames per second that is
                            // about 3.3 degrees a frame, so a 90 degree turn takes 0.45 s.
                            float speed = 200 * Time.deltaTime;
                            transform.rotation = Quaternion.RotateTowards(transform.rotation, YON, speed);
                        }
                    }
                }
            }
        }
    }

    public void ammunetissa(Vector3 lahtokohta)
    {
        myPhotonView = GetComponent<PhotonView>();
        // Sent to others only and not buffered, so neither the sender's client nor later joiners
        // get a bullet from this call.
        myPhotonView.RPC("ammuu", PhotonTargets.Others, lahtokohta);
    }

    [PunRPC]
    void ammuu(Vector3 lahtokohta)
    {
        Instantiate(luoti, lahtokohta, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z));
    }

    public void sendLiveFeedToAll(string message)
    {
        myPhotonView = GetComponent<PhotonView>();
        // The name read in Start is wrapped in a color tag, so name N and message M arrive as a
        // colored N, a space, then M. Clients without a TextObjectives object drop it.
        myPhotonView.RPC("viesti", PhotonTargets.All, "<color=#FFB833FF>" + pelaajanNimi + "</color> " + message);
    }

    [PunRPC]
    void viesti(string viesti)
    {
        if (GameObject.Find("TextObjectives") != null)
        {
            GameObject.Find("TextObjectives").GetComponent<Objectives>().Livefeed(viesti);
        }
    }

    public void PlayerShotDown(int animaatio)
    {
        myPhotonView = GetComponent<PhotonView>();
        // The avatar's position and rotation are read as RPC arguments before it is destroyed.
        // AllBuffered makes every client, including later joiners, spawn the downed figure and
        // remove this copy.
        myPhotonView.RPC("playerShotDown2", PhotonTargets.AllBuffered, animaatio, GameObject.Find("Batman").transform.position, GameObject.Find("Batman").transform.rotation);
        Destroy(GameObject.Find("Batman"));
    }

    [PunRPC]
    void playerShotDown2(int animaatio, Vector3 kohta, Quaternion rotaatio)
    {
        GameObject cl = Instantiate(PelaajaDown, kohta, rotaatio);
        cl.GetComponent<playerDownAnim>().kaadaPelaaja(animaatio);
         Destroy(this.gameObject);
    }

    public void siirraEnergiaBarMuille(float energiaa)
    {
        myPhotonView = GetComponent<PhotonView>();
        // Buffered for others, so a client that joins later replays the calls in order and ends on
        // the latest value.
        myPhotonView.RPC("updateEnergyBar", PhotonTargets.OthersBuffered, energiaa);
    }

    [PunRPC]
    void updateEnergyBar(float energiaa)
    {
         energyCanvas.SetActive(true);
         energySlider.value = energiaa;
    }

    public void pelaajaZombiksiPoistaTama()
    {
        myPhotonView = GetComponent<PhotonView>();
        // AllBuffered removes this object on every client, including clients that join afterwards.
        myPhotonView.RPC("pelaajaZombiksiPoista", PhotonTargets.AllBuffered);
    }

    [PunRPC]
    void pelaajaZombiksiPoista()
    {
        Destroy(this.gameObject);
    }
}
