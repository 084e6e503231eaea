/*
 * Passes the given number to the animator's "shotDown" integer, so the caller chooses which
 * animation plays.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class guardDownScript : MonoBehaviour
{
	public Animator animController;
	
    public void kaytaAnimaatiota(int animNro)
    {
    	animController.SetInteger("shotDown",animNro);
    }
}
