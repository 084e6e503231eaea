/*
 * On Awake, detaches this object from its parent so it keeps its world transform but no longer
 * moves with the parent.
 */
using UnityEngine;

public class dogParent : MonoBehaviour {

	void Awake()
	{
		transform.parent = null;
	}
}
