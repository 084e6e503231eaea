/*
 * When the named avatar touches this trigger, the parent turns to face it and this object moves 4
 * units along its own forward axis. Stats and event 40 are then posted, and PHOTON spawns a
 * walking zombie player at the avatar's position.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class zombieTurner : MonoBehaviour {

    
    void OnTriggerEnter(Collider other)
    {
        if (other.name ==  "Batman")
        {
            transform.parent.gameObject.transform.LookAt(other.transform);
            transform.Translate(Vector3.forward * 4);
            GameObject.Find("Muuttujat").GetComponent<muuttujat>().addPlayerStats(0, 1, PlayerPrefs.GetInt("shotsFiredT"), PlayerPrefs.GetInt("bulletsCollectedT"));
            GameObject.Find("Muuttujat").GetComponent<muuttujat>().postEventID(40);
            GameObject.Find("PhotonOS").GetComponent<PHOTON>().MakeAWalkingZombiePlayer(GameObject.Find("Batman").transform.position);
        }
    }

}
