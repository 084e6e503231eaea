/*
 * Splits a guard's setup by network role at Start. Where OnkoMasteri() is false, it retags the
 * object "WALL" and destroys its NavMeshAgent, both behavior trees, two assigned components and
 * itself. Otherwise it names the NetworkCharacter and sets MasterGuard so that guardLiikeAnimator
 * drives the animation.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

public class DumbAndDumber : MonoBehaviour
{
	public BehaviorTree ekaTree;
	public BehaviorTree tokaTree;
	public GameObject AnimatorSkripti;
	public Component heltti;
	public Component ampumine;
	
	void Start()
	{
		if(!GameObject.Find("PhotonOS").GetComponent<PHOTON>().OnkoMasteri())
		{
			tag = "WALL";
			Destroy(heltti);
			Destroy(ampumine);
			Destroy(GetComponent<UnityEngine.AI.NavMeshAgent>());
			Destroy(ekaTree);
			Destroy(tokaTree);
			Destroy(this);
		}else
		{
			GetComponent<NetworkCharacter>().NimeaGameObject(name);
			AnimatorSkripti.GetComponent<guardLiikeAnimator>().MasterGuard = true;
		}
	}
}
