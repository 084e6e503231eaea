/*
 * Removes navigation and the behavior tree on non-master clients. Because Destroy(this) takes
 * effect only after the frame, every client still registers this object as PHOTON.ZombiKameralle.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

public class DumbZombiPlayer : MonoBehaviour
{
	public BehaviorTree Kaytoskukka;
	
	void Start()
	{
		if(!GameObject.Find("PhotonOS").GetComponent<PHOTON>().OnkoMasteri())
		{
			Destroy(GetComponent<UnityEngine.AI.NavMeshAgent>());
			Destroy(Kaytoskukka);
			Destroy(this);
		}
		GameObject.Find("PhotonOS").GetComponent<PHOTON>().ZombiKameralle = gameObject;
	}
}
