using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The tests share the engine's static state: each starts from a reset, with its own uid.</summary>
public abstract class Pohja
{
    static readonly StatsServer palvelin;
    protected static readonly string Osoite;
    protected readonly string uid = Guid.NewGuid().ToString("N");

    static Pohja()
    {
        TcpListener vapaa = new TcpListener(IPAddress.Loopback, 0);
        vapaa.Start();
        int portti = ((IPEndPoint)vapaa.LocalEndpoint).Port;
        vapaa.Stop();
        palvelin = new StatsServer(portti);
        palvelin.Start();
        Osoite = "http://127.0.0.1:" + portti + "/";
    }

    protected Pohja()
    {
        Engine.Reset();
        PlayerPrefs.SetString("uid", uid);
        PlayerPrefs.SetString("Player Name", "Matti");
    }

    /// <summary>What the stats server holds for this test's uid.</summary>
    protected string Palvelimella() { return palvelin.Read(uid); }

    protected static T Uusi<T>(string nimi, GameObject vanhempi = null) where T : Component, new()
    {
        GameObject go = new GameObject(nimi);
        if (vanhempi != null) go.transform.parent = vanhempi.transform;
        return go.AddComponent<T>();
    }

    protected static muuttujat Muuttujat() { muuttujat m = Uusi<muuttujat>("Muuttujat"); m.palvelin = Osoite; return m; }
    protected static string Teksti(GameObject go) { return go.GetComponent<Text>().text; }
    protected static void Sekunnit(float s) { Engine.RunFrames((int)Math.Round(s / 0.02f)); }

    /// <summary>Another client's copy of a networked object: the same view, isMine off.</summary>
    protected static GameObject Kopio(GameObject prefab, GameObject oma)
    {
        GameObject kopio = UnityEngine.Object.Instantiate(prefab);
        kopio.GetComponent<PhotonView>().viewID = oma.GetComponent<PhotonView>().viewID;
        kopio.GetComponent<PhotonView>().client = 1;
        return kopio;
    }

    /// <summary>The map scene that "MinneSiirrytaan" names, as the start builds it, after one frame.</summary>
    protected static Kohtaus Kartta(string kartta, int tavoite)
    {
        PlayerPrefs.SetString("MinneSiirrytaan", kartta);
        PlayerPrefs.SetInt("UActiveObjective", tavoite);
        Kohtaus k = Kohtaus.Kartta(Osoite);
        Engine.RunFrames(1);
        return k;
    }
}
