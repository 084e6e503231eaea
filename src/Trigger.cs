/*
 * Shows a canvas and a button while a Player-tagged collider stays in this trigger, and hides them
 * when it leaves; SuljeInfo closes them early. OnTriggerStay repeats every physics step, so the
 * suljettu latch is what keeps it from reopening them until the player exits and enters again.
 */
using UnityEngine;

public class Trigger : MonoBehaviour

{

    public bool SisCanvas;
    public GameObject Canvas;

    public GameObject UIButton;
    public GameObject TutoriaaliNuoli;
    private bool suljettu = false;
    private int tutorial;
    public bool sisTutoriaali = false;


    // Use this for initialization
    void Awake()
    {
        UIButton.SetActive(false);
        // Read only once here, so the tutorial arrow shows only if TutorialSeenButton was 0 when
        // this object woke. Later changes are not picked up.
        tutorial = PlayerPrefs.GetInt("TutorialSeenButton");
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            suljettu = false;
            if (SisCanvas)
            {
               Canvas.SetActive(false);
            }
            UIButton.SetActive(false);
            if (sisTutoriaali && tutorial == 0 && TutoriaaliNuoli != null) { TutoriaaliNuoli.SetActive(false); }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (suljettu == false)
        {
            if (other.tag == "Player")
            {
                if (SisCanvas)
                {
                   Canvas.SetActive(true);
                }
                UIButton.SetActive(true);
                if (sisTutoriaali && tutorial == 0 && TutoriaaliNuoli != null) { TutoriaaliNuoli.SetActive(true); }
            }
        }
    }

    public void SuljeInfo()
    {
        suljettu = true;
        if (SisCanvas)
        {
            Canvas.SetActive(false);
        }

        UIButton.SetActive(false);
        if (sisTutoriaali && tutorial == 0 && TutoriaaliNuoli != null) { TutoriaaliNuoli.SetActive(false); }
    }
}
