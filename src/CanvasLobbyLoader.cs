using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The STATS canvas. Its text lines are 0 name, 1 kills and 2 bullets; bulletsAndKills writes the
/// last two.
/// </summary>
public class CanvasLobbyLoader : MonoBehaviour
{
    public GameObject[] logText;

    public void updateName()
    {
        logText[0].GetComponent<Text>().text = "Name <color=#ffffff>" + PlayerPrefs.GetString("Player Name") + "</color>";
    }
}
