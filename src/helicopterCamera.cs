/*
 * Each frame, moves the main camera toward chopperTarget plus offset. It raycasts from the
 * viewport centre against maastoMask to find the ground point under the screen centre. It then
 * moves on X and Z by that gap times twice deltaTime, and eases the orthographic size toward
 * kameraTarget by lerping kameraNow.
 */
using UnityEngine;

using UnityEngine.UI;

public class helicopterCamera : MonoBehaviour
{
	public Vector3 offset;
	public GameObject chopperTarget;
	public float kameraNow;
	public Vector3 objectToCenter;
	public LayerMask maastoMask;
	public float kameraTarget;

	void Update()
	{
				RaycastHit hit;
			Ray rayToCenter = GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
			
			if (Physics.Raycast(rayToCenter, out hit, Mathf.Infinity, maastoMask))
			{
				objectToCenter = hit.point;
			}
			
			Vector3 siirto = chopperTarget.transform.position - objectToCenter + offset;
            
			Camera.main.transform.Translate(siirto.x * (Time.deltaTime*2), 0, siirto.z * (Time.deltaTime*2), Space.World);
			
			if(kameraTarget != GetComponent<Camera>().orthographicSize)
			{
				kameraNow = Mathf.Lerp(kameraNow,kameraTarget,Time.deltaTime*2.7f);
				GetComponent<Camera> ().orthographicSize = kameraNow;
			}
            
	}

}
