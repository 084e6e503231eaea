/*
 * Shows the TakeTheDog prompt when a collider named "Batman" enters this trigger.
 */
using UnityEngine;


public class DogTrigger : MonoBehaviour
{
	public GameObject TakeTheDog;
    void OnTriggerEnter(Collider other)
    {
        if(other.name == "Batman")
        {
        	TakeTheDog.SetActive(true);
        }
    }
}
