/*
 * Each frame, moves the chopper on the XZ plane from joystick input, turns it to face its motion,
 * tilts the kallistaKopteria model by input strength and keeps ChopperArrow at its position.
 */
using UnityEngine;

public class chopperControls : MonoBehaviour {

	public float JOIKX;
	public float JOIKY;
	public Joystick Joystick; 
	public float speed = 7f;
	public GameObject kallistaKopteria;
	public GameObject ChopperArrow;
	

	void Start () {
		ChopperArrow.SetActive (true);
	}

	void Update() {

		if (ChopperArrow != null) {
			ChopperArrow.transform.position = transform.position;
		}

		JOIKX = this.Joystick.horizontal; 
		JOIKY = this.Joystick.vertical; 
		
		if (JOIKX < 2 && JOIKY < 2) {

			Vector3 currentVelocity = new Vector3(JOIKX, 0, JOIKY);
			transform.position += currentVelocity * speed * Time.deltaTime;			

			// rotatio x akselin ympärillä, kallistus
			Vector3 e = transform.rotation.eulerAngles;
            // Pitch grows with stick strength: an input magnitude of 1 gives 19 degrees of tilt.
            e.x = (currentVelocity.magnitude*19);
			kallistaKopteria.transform.rotation = Quaternion.Euler(e);

			
			// The small dead zone stops forward from being set to a zero or jittery direction when
			// the stick is near rest.
			if (currentVelocity.magnitude > 0.1f) {
				transform.forward = currentVelocity.normalized;
			}
        }	
    }
    
}
