/*
 * Fires the animator's shotDown trigger when pysaytaZombi is called.
 */
using UnityEngine;

public class zombiDownScript : MonoBehaviour {

    public Animator animController;

    public void pysaytaZombi()
    {
        animController.SetTrigger("shotDown");
    }
}
