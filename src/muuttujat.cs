/*
 * Posts game events and player stats, each tagged with the "uid" from PlayerPrefs, as form fields
 * to the server in palvelin. Both public methods build a WWWForm and start the Laheta coroutine; a
 * failed request is only logged, so callers never learn of it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Sends the game's events and the player's stats, with the player's "uid", to the game's stats
/// server at the address in palvelin.
/// </summary>
public class muuttujat : MonoBehaviour
{
    public string palvelin;

    public void postEventID(int eventID)
    {
        WWWForm lomake = new WWWForm();
        lomake.AddField("uid", PlayerPrefs.GetString("uid"));
        lomake.AddField("eventID", eventID);
        StartCoroutine(Laheta("event", lomake));
    }

    public void addPlayerStats(int kills, int deaths, int shots, int bullets)
    {
        WWWForm lomake = new WWWForm();
        lomake.AddField("uid", PlayerPrefs.GetString("uid"));
        lomake.AddField("kills", kills);
        lomake.AddField("deaths", deaths);
        lomake.AddField("shots", shots);
        lomake.AddField("bullets", bullets);
        StartCoroutine(Laheta("stats", lomake));
    }

    IEnumerator Laheta(string polku, WWWForm lomake)
    {
        using (UnityWebRequest pyynto = UnityWebRequest.Post(palvelin + polku, lomake))
        {
            yield return pyynto.SendWebRequest();
            if (pyynto.isNetworkError || pyynto.isHttpError)
            {
                Debug.Log("Muuttujat " + polku + ": " + pyynto.error);
            }
        }
    }
}
