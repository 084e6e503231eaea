/*
 * Advances objectives when the player or a boat enters this trigger, and shows EnterTheNinjaButton
 * only while a boat is inside.
 */
using UnityEngine;

public class triggerUFO : MonoBehaviour

{
    private bool aaniSoitettu = false;
    public GameObject EnterTheNinjaButton;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Raises the objective to 7 only from below, refreshes the list, and switches off
            // nuoliPaalla on nuoliTorniinHeli. Event 41 is posted on every player entry
            // regardless.
            if (PlayerPrefs.GetInt("UActiveObjective") < 7) 
            { 
                PlayerPrefs.SetInt("UActiveObjective", 7);
                GameObject.Find("TextObjectives").GetComponent<Objectives>().UpdateObjectives();
                GameObject.Find("nuoliTorniinHeli").GetComponent<lookAtArrowHelicopter>().nuoliPaalla = false;
            }
            GameObject.Find("Muuttujat").GetComponent<muuttujat>().postEventID(41); 
            // The sound plays only on this instance's first player entry.
            if (!aaniSoitettu)
            {
                AudioSource audio = GetComponent<AudioSource>();
                audio.Play();
                aaniSoitettu = true;
            }

        }
        if (other.tag == "boat")
        {
            // Only an objective of exactly 8 moves to 9. The button appears on any boat entry.
            if (PlayerPrefs.GetInt("UActiveObjective") == 8)
            {
                PlayerPrefs.SetInt("UActiveObjective", 9);
                GameObject.Find("TextObjectives").GetComponent<Objectives>().UpdateObjectives();
            }
                EnterTheNinjaButton.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "boat")
        {
            EnterTheNinjaButton.SetActive(false);
        }
    }
}
