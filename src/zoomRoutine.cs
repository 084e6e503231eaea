/*
 * Switches between NormalCamera and ZoomCamera, with zoomInOrOut recording which one ZoomButton
 * last enabled.
 */
using UnityEngine;


public class zoomRoutine : MonoBehaviour {

    public GameObject NormalCamera;
    public GameObject ZoomCamera;
    public GameObject Bed;

    public bool zoomInOrOut;

	public void ZoomButton()
    {
        zoomInOrOut = !zoomInOrOut;
        if (zoomInOrOut)
        {
            NormalCamera.SetActive(false);
            ZoomCamera.SetActive(true);
        }
        else
        {
            NormalCamera.SetActive(true);
            ZoomCamera.SetActive(false);
        }
        
    }

    /// <summary>
    /// Both cameras go off and Bed goes on. Setting zoomInOrOut to true makes the next ZoomButton
    /// press turn NormalCamera back on.
    /// </summary>
    public void introASetus()
    {
        NormalCamera.SetActive(false);
        ZoomCamera.SetActive(false);
        Bed.SetActive(true);
        zoomInOrOut = true;
    }

    public void introASetusExit()
    {
        NormalCamera.SetActive(true);
        ZoomCamera.SetActive(false);
        Bed.SetActive(false);
        zoomInOrOut = false;
    }
}
