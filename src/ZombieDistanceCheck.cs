/*
 * Every 2 s, while the named avatar exists, removes this zombie if it is more than 26 units away,
 * or otherwise once its random lifetime has passed. In either case the spawner's zombieCount drops
 * by one.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class ZombieDistanceCheck : MonoBehaviour {

    private float nextCheck;
    private bool tilanneOK;
    public bool eiKaytossa;
    private float life;

	// Use this for initialization
	void Start () {
        // The lifetime ends 4 to 84 s after Start. For example, Start at 10 s with a roll of 30
        // means the zombie goes down after 40 s.
        life = Time.time + UnityEngine.Random.Range(4f, 84f);
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time > nextCheck) 
        {
            nextCheck = Time.time + 2f;
            if (GameObject.Find("Batman") != null)
            {
                float distance = Vector3.Distance(GameObject.Find("Batman").transform.position, transform.position);
                if (distance> 26)
                {
                    GetComponent<NetworkZombi>().DestroyZombi();
                    uusiZombiTilalle();
                }
                else if (Time.time > life)
                {
                    GetComponent<NetworkZombi>().ZombiDown();
                    uusiZombiTilalle();
                }
            }
        }
	}

    private void uusiZombiTilalle()
    {
        if (GameObject.Find("ZOMBIESPAWNER") != null){
            GameObject.Find("ZOMBIESPAWNER").GetComponent<teeZombit>().zombieCount = GameObject.Find("ZOMBIESPAWNER").GetComponent<teeZombit>().zombieCount - 1;
        }
    }
}
