/*
 * After movement each frame, turns this object to match the main camera's rotation so it faces the
 * view.
 */
using UnityEngine;

public class cameraFacingBillboard : MonoBehaviour
{
    public Camera m_Camera;

    void Start()
    {
		m_Camera = Camera.main;
    }

    void LateUpdate()
    {
        transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward,
            m_Camera.transform.rotation * Vector3.up);
    }


}
