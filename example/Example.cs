// The start of the game: does the engine's part on the stand-ins. Runs the first scene, the main
// menu's button and the map that it chooses, and prints what they did.
// Arguments: the player's name (none: the menu sends the player to the name scene) and the port
// of the stats server on this machine.
using System;
using System.Net.Http;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    public static void Main(string[] args)
    {
        string nimi = args.Length > 0 ? args[0] : string.Empty;
        string palvelin = "http://127.0.0.1:" + (args.Length > 1 ? args[1] : "5080") + "/";

        // 1. The first scene: LOAD with its loading canvas.
        Engine.Prefab("LoadingCanvas").AddComponent<dontDestroyOnLoad>();
        new GameObject("LOAD").AddComponent<LOAD>().LoadingCanvas = (GameObject)Resources.Load("LoadingCanvas");
        Engine.RunFrames(1);
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        Console.WriteLine("defaults: Platform " + PlayerPrefs.GetInt("Platform") + ", PhotonVersio " + PlayerPrefs.GetString("PhotonVersio")
            + ", SoundLast " + PlayerPrefs.GetInt("SoundLast") + ", currentHealth " + PlayerPrefs.GetFloat("currentHealth")
            + ", MinneSiirrytaan " + PlayerPrefs.GetString("MinneSiirrytaan"));

        // 2. The name scene stores the name and a uid; the main menu's button is pressed after 0.2 s.
        string uid = "uid-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        if (nimi != string.Empty)
        {
            PlayerPrefs.SetString("Player Name", nimi);
            PlayerPrefs.SetString("uid", uid);
        }
        intro valikko = new GameObject("MainMenu").AddComponent<intro>();
        Engine.RunFrames(15);
        valikko.AloitaPeli();
        string leveli = PlayerPrefs.GetString("LataaLeveli");
        Console.WriteLine("LataaLeveli " + leveli + ", scene " + SceneManager.GetActiveScene().name);
        if (leveli == "NAME")
        {
            return;
        }

        // 3. The loader opens the map that the menu chose.
        SceneManager.LoadScene(leveli);
        Kohtaus kartta = Kohtaus.Kartta(palvelin);
        Engine.RunFrames(10);
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", room " + PhotonNetwork.room.Name);
        Console.WriteLine("objective: " + kartta.Tavoitteet.ObjectivesTextHeader.GetComponent<Text>().text.Trim());
        Console.WriteLine("avatar label: " + GameObject.Find("Catwoman").GetComponent<NetworkCharacter>().PlayerNameField.GetComponent<Text>().text);
        string tiedot = new HttpClient().GetStringAsync(palvelin + "player?uid=" + uid).Result;
        Console.WriteLine("stats server, " + uid + ":\n" + tiedot);
    }
}
