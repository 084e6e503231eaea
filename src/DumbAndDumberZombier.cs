/*
 * On non-master clients, removes the zombie's NavMeshAgent, distance-check and Health components,
 * then destroys itself. The behavior tree is destroyed only when NonBD is false. JustScript also
 * removes FollowScript.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

public class DumbAndDumberZombier : MonoBehaviour
{
	public Component ZombiDistanceCheck;
	public BehaviorTree Kaytoskukka;
	public Component FollowScript;
	public Component Health;
	public bool NonBD;
	public bool JustScript;
	
	void Start()
	{
		if(!GameObject.Find("PhotonOS").GetComponent<PHOTON>().OnkoMasteri())
		{
			Destroy(GetComponent<UnityEngine.AI.NavMeshAgent>());
			Destroy(ZombiDistanceCheck);
			Destroy(Health);
			if(!NonBD)
			{
				Destroy(Kaytoskukka);
			}
			if(JustScript)
			{
				Destroy(FollowScript);
			}
			Destroy(this);
		}
	}
}
