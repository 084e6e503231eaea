/*
 * Sets a guard's "speed" animator parameter from its movement and copies the same value to
 * NetworkCharacter.animatorSpeed on Juuri. Update reads the NavMeshAgent and behavior tree only
 * when MasterGuard is set. Without MasterGuard, Start clears both references.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class guardLiikeAnimator : MonoBehaviour
{
	public Animator animController;
	public UnityEngine.AI.NavMeshAgent navAgent;
	public float liikeMagnitude;
	public BehaviorTree behaviorTree;
	public float AnimSpeedIs;
	public bool MasterGuard;
	public GameObject Juuri;
	
	void Start()
	{
		if(!MasterGuard)
		{
			navAgent = null;
			behaviorTree = null;
		}
	}
	
    void Update()
    {
    	if(MasterGuard)
    	{
	    	liikeMagnitude = navAgent.velocity.magnitude;
	        if(liikeMagnitude > 0)
	        {
	        	SharedFloat animNopeus = (SharedFloat)behaviorTree.GetVariable("animaationNopeus");
	        	AnimSpeedIs = animNopeus.Value;
	        	// The tree variable "animaationNopeus" is used as the speed while moving, and a
	        	// value of 0 is replaced by 1, so a moving guard never animates at speed 0.
	        	if(AnimSpeedIs == 0)
	        	{
	        		AnimSpeedIs = 1;
	        	}
	        	animController.SetFloat("speed",AnimSpeedIs);
	        	Juuri.GetComponent<NetworkCharacter>().animatorSpeed = AnimSpeedIs;
	        }
	        else
	        {
	        	animController.SetFloat("speed",0);
	        	Juuri.GetComponent<NetworkCharacter>().animatorSpeed = 0;
	        }
        }
	}
}
