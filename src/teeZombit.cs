using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// On the master client keeps zombieTarget zombies around "Batman". ZombieDistanceCheck lowers
/// zombieCount when one goes, so a new one takes its place.
/// </summary>
public class teeZombit : MonoBehaviour
{
    public string[] zombiPrefabit;
    public int zombieTarget;
    public int zombieCount;

    void Update()
    {
        GameObject pelaaja = GameObject.Find("Batman");
        if (PhotonNetwork.isMasterClient && pelaaja != null && zombieCount < zombieTarget)
        {
            // The point is picked as extraSpawner picks its points.
            Vector3 randomDirection = Random.insideUnitSphere * 34;
            randomDirection += pelaaja.transform.position;
            NavMeshHit myNavHit;
            // A point with no navmesh near it is skipped, and the next frame tries another.
            if (NavMesh.SamplePosition(randomDirection, out myNavHit, 34, 1))
            {
                PhotonNetwork.InstantiateSceneObject(zombiPrefabit[Random.Range(0, zombiPrefabit.Length)], myNavHit.position, Quaternion.identity, 0, null);
                zombieCount = zombieCount + 1;
            }
        }
    }
}
