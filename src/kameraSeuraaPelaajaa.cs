/*
 * Keeps the main camera centred on a target. It raycasts from the viewport centre onto maastoMask
 * and moves on X and Z by the gap times deltaTime and kameranNopeus, which Start sets to 1.4. With
 * kameraSeuraaZombia set, the target switches to PHOTON.ZombiKameralle whenever that is set.
 */
using UnityEngine;

public class kameraSeuraaPelaajaa : MonoBehaviour
{
	public bool kameraSeuraaZombia;
	public float kameranNopeus;
	
	public Transform target;
	public LayerMask maastoMask;
	public Vector3 objectToCenter;
	public GameObject PhotonOS;

	// Use this for initialization
	void Start ()
	{
		kameranNopeus = 1.4f;
	}
	
	/// <summary>
	/// Puts the camera straight above the point at height 30.8 and 4 units back on Z.
	/// </summary>
	public void kameraTahan(Vector3 kohta)
	{
		float x = kohta.x;
		float z = kohta.z - 4;
		
		transform.position = new Vector3(x, 30.8f, z);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(kameraSeuraaZombia && PhotonOS.GetComponent<PHOTON>().ZombiKameralle != null)
		{
			target = PhotonOS.GetComponent<PHOTON>().ZombiKameralle.transform;
		}
		
		RaycastHit hit;
			Ray rayToCenter = GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
			
			if (Physics.Raycast(rayToCenter, out hit, Mathf.Infinity, maastoMask))
			{
				objectToCenter = hit.point;
			}
		
		// Without a target, only objectToCenter is refreshed and the camera stays still.
		if(target != null)
		{
		
			Vector3 siirto = target.position - objectToCenter;
            
			Camera.main.transform.Translate(siirto.x * (Time.deltaTime*kameranNopeus), 0, siirto.z * (Time.deltaTime*kameranNopeus), Space.World);
        }
    }
}
