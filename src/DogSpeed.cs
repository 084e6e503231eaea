/*
 * Each frame, maps the NavMeshAgent's speed to the animator float "dogSpeed": it is 1 whenever the
 * agent moves at all and 0 otherwise.
 */
using UnityEngine;


public class DogSpeed : MonoBehaviour
{
	public UnityEngine.AI.NavMeshAgent navAgent;
	public Animator animController;
	public float liikeMagnitude;
    // Update is called once per frame
    void Update()
    {
    	liikeMagnitude = navAgent.velocity.magnitude;
        if(liikeMagnitude > 0)
        {
        	animController.SetFloat("dogSpeed",1);
        }
        else
        {
        	animController.SetFloat("dogSpeed",0);
        }
    }
}
