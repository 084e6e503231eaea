/*
 * Feeds the NavMeshAgent's speed to the animator's speed parameter every frame, clamped to 0 to 1.
 * For example, 0.4 units/s gives 0.4 and 3 units/s gives 1.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class LiikkeenTunnistin : MonoBehaviour {

    public Animator animController;
    public NavMeshAgent navAgent;
    private float liikeMagnitude;
    public bool alwaysFukk;

	// Update is called once per frame
	void Update () {
        liikeMagnitude = navAgent.velocity.magnitude;
        if (liikeMagnitude == 0)
        {
            animController.SetFloat("speed", 0);
        }
        else if (alwaysFukk)
        {
            // With alwaysFukk set, the fractional range is skipped, so any nonzero speed plays at
            // 1.
            animController.SetFloat("speed", 1);
        }
        else if (liikeMagnitude <1)
        {
            animController.SetFloat("speed", liikeMagnitude);
        }
        else
        {
            animController.SetFloat("speed", 1);
        }
    }
}
