using UnityEngine;
using UnityEngine.UI;

public class NetworkZombi : Photon.MonoBehaviour {

    public GameObject ZombiDownGO;
    public GameObject PlayerNameField;

    /// <summary>
    /// Local only, with no RPC: this client alone swaps the zombie for its downed copy at the same
    /// pose.
    /// </summary>
    public void ZombiDown()
    {
        GameObject zombiDownGO = Instantiate(ZombiDownGO, transform.position, transform.rotation);
        zombiDownGO.GetComponent<zombiDownScript>().pysaytaZombi();
        Destroy(gameObject);
    }

    /// <summary>
    /// Sets the label locally and sends nothing over the network.
    /// </summary>
    public void GiveZombiName(string JaNimiOn)
    {
        PlayerNameField.SetActive(true);
        PlayerNameField.GetComponent<Text>().text = JaNimiOn + " (zombi)";
    }

    public void DestroyZombi()
    {
        Destroy(gameObject);
    }
}
