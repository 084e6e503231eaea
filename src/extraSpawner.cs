/*
 * At Start, tries to spawn montaLaitetaan zombies around this object. Each ZombiTAHA call picks a
 * random point within 34 units, snaps it to the NavMesh using area mask 1, and instantiates one of
 * three prefabs under this object's parent.
 */
using UnityEngine;

public class extraSpawner : MonoBehaviour
{
	public GameObject ExtraWalkingZombie;
	public GameObject ExtraCrawlingZombie;
	public GameObject ExtraIdleZombie;
	public int montaLaitetaan;
	
	void Start()
	{
		for(int i = 0;i<montaLaitetaan;i++)
		{
			ZombiTAHA(transform.position);
		}
	}
	
	public void ZombiTAHA(Vector3 kohta)
	{
		Vector3 randomDirection = Random.insideUnitSphere * 34;
		randomDirection += kohta;
		UnityEngine.AI.NavMeshHit myNavHit;
		// If no NavMesh point lies within 34 units of the sample, nothing spawns, so Start can
		// create fewer than montaLaitetaan zombies.
		if (!UnityEngine.AI.NavMesh.SamplePosition (randomDirection, out myNavHit, 34, 1))
		{
			return;
		}
		Vector3 paikka = myNavHit.position;
		
		// The integer Random.Range excludes its upper bound, so noppa is 1, 2 or 3 with equal
		// odds.
		int noppa = Random.Range(1,4);
		if(noppa == 1)
		{
			GameObject go1 = Instantiate(ExtraWalkingZombie, paikka, Quaternion.identity);
			go1.transform.parent = transform.parent;
		}
		if(noppa == 2)
		{
			GameObject go2 = Instantiate(ExtraCrawlingZombie, paikka, Quaternion.identity);
			go2.transform.parent = transform.parent;
		}
		if(noppa == 3)
		{
			GameObject go3 = Instantiate(ExtraIdleZombie, paikka, Quaternion.identity);
			go3.transform.parent = transform.parent;
		}
    }
}
