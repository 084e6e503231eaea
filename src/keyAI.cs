/*
 * Works as a pickup. When a Player-tagged collider enters while UActiveObjective is 2, it posts
 * event 38, advances the objective to 3, refreshes the objective text and destroys itself.
 */
using UnityEngine;

public class keyAI : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player" && PlayerPrefs.GetInt("UActiveObjective")==2)
        {
        	GameObject.Find("Muuttujat").GetComponent<muuttujat>().postEventID(38);
        	
        	PlayerPrefs.SetInt("UActiveObjective",3);
	       	GameObject.Find("TextObjectives").GetComponent<Objectives>().UpdateObjectives();
	       	
	       	Destroy(gameObject);
        }
    }
}
