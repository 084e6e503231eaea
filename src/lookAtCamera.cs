using UnityEngine;

public class lookAtCamera : MonoBehaviour
{
    public Camera SourceCamera;

    // Update is called once per frame
    void Update()
    {
        if (SourceCamera != null)
        {
            transform.rotation = SourceCamera.transform.rotation;
        }
    }
}
