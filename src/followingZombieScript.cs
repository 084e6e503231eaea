/*
 * Makes a zombie chase the object named "Batman". Its NavMeshAgent is re-targeted to that object's
 * position every two seconds, not every frame. Runner zombies get a random speed between 2 and 4.9
 * at Start.
 */
using UnityEngine;

public class followingZombieScript : MonoBehaviour
{
	public float etaisyys;
	public GameObject SeurattavaPelaaja;
	private float nextCheck = 0;
	public bool Runner;
	
	void Start()
	{
		if(Runner)
		{
			GetComponent<UnityEngine.AI.NavMeshAgent>().speed = Random.Range(2f,4.9f);
		}
	}

	void Update()
	{
		if(Time.time > nextCheck)
		{
			nextCheck = Time.time + 2;
			SeuraaLahinta();
		}
	}
	
	private void SeuraaLahinta()
	{
			if(GameObject.Find("Batman") != null)
			{
				GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(GameObject.Find("Batman").transform.position);
			}
	}
}
