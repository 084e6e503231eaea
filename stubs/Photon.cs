// Stand-in for Photon PUN classic: one in-process room. Every PhotonView with the same viewID is
// one networked object as one client sees it; `client` says whose view a copy is (0 is this
// process) and isMine marks the owner's copy. Connect, lobby and room calls answer at once.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

/// <summary>
/// Empty here; PUN's PhotonMessageInfo carries the sender, a timestamp and the view.
/// </summary>
public struct PhotonMessageInfo { }

public class RoomOptions { }
public class TypedLobby { public static readonly TypedLobby Default = new TypedLobby(); }
public class Room { public string Name; }

public class PhotonStream
{
    internal List<object> arvot = new List<object>();
    int luettu;
    public bool isWriting { get; internal set; }
    public void SendNext(object obj) { arvot.Add(obj); }
    public object ReceiveNext() { return arvot[luettu++]; }
}

public class PhotonView : UnityEngine.MonoBehaviour
{
    public int viewID;
    public bool isMine;
    public int client;
    internal bool liittynyt;
    internal override void Kloonattu() { liittynyt = false; }

    /// <summary>
    /// Runs the target methods during this call; in PUN, remote clients receive an RPC over the
    /// network only later.
    /// </summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        PhotonNetwork.Laheta(new PhotonNetwork.Viesti { lahettaja = this, metodi = methodName, kohde = target, arvot = parameters });
    }
}

public static class PhotonNetwork
{
    public static int masterClient;
    /// <summary>
    /// Settable here, so the host can make this process a non-master by picking any other client
    /// number; in PUN classic isMasterClient is read-only.
    /// </summary>
    public static bool isMasterClient { get { return masterClient == 0; } set { masterClient = value ? 0 : 1; } }
    public static bool connected { get; private set; }
    public static string gameVersion { get; private set; }
    public static Room room { get; private set; }
    static int viimeisinID = 1000;
    static List<Viesti> puskuri = new List<Viesti>();

    internal class Viesti { public PhotonView lahettaja; public string metodi; public PhotonTargets kohde; public object[] arvot; }

    internal static void Nollaa()
    {
        masterClient = 0;
        connected = false;
        room = null;
        puskuri.Clear();
    }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        PhotonNetwork.gameVersion = gameVersion;
        connected = true;
        Ilmoita("OnJoinedLobby");
        return true;
    }

    public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        room = new Room { Name = roomName };
        Ilmoita("OnJoinedRoom");
        return true;
    }

    /// <summary>
    /// Sends no OnDisconnectedFromPhoton callback, which PUN calls after a disconnect.
    /// </summary>
    public static void Disconnect()
    {
        connected = false;
        room = null;
    }

    public static void LoadLevel(string levelName) { UnityEngine.SceneManagement.SceneManager.LoadScene(levelName); }

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
    {
        GameObject go = UnityEngine.Object.Instantiate((GameObject)Resources.Load(prefabName), position, rotation);
        PhotonView view = go.GetComponent<PhotonView>();
        view.viewID = ++viimeisinID;
        view.isMine = true;
        view.client = 0;
        return go;
    }

    /// <summary>
    /// Ignores data and group; PUN hands data to the new object's PhotonView as instantiation data.
    /// </summary>
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
    {
        return isMasterClient ? Instantiate(prefabName, position, rotation, group) : null;
    }

    static void Ilmoita(string viesti)
    {
        foreach (UnityEngine.MonoBehaviour mb in Engine.Kaynnissa()) Engine.Kutsu(mb, viesti);
    }

    static List<PhotonView> Kopiot(int viewID)
    {
        List<PhotonView> kopiot = new List<PhotonView>();
        foreach (UnityEngine.MonoBehaviour mb in Engine.Kaynnissa())
            if (mb is PhotonView v && v.viewID == viewID) kopiot.Add(v);
        return kopiot;
    }

    // A copy that appears after buffered calls gets them first, in the order they were sent.
    static void Liity(PhotonView v)
    {
        if (v.liittynyt) return;
        v.liittynyt = true;
        foreach (Viesti m in puskuri.ToArray()) if (m.lahettaja.viewID == v.viewID) Toimita(m, v);
    }

    internal static void Laheta(Viesti m)
    {
        foreach (PhotonView v in Kopiot(m.lahettaja.viewID)) Liity(v);
        if (m.kohde == PhotonTargets.AllBuffered || m.kohde == PhotonTargets.OthersBuffered) puskuri.Add(m);
        foreach (PhotonView v in Kopiot(m.lahettaja.viewID)) Toimita(m, v);
    }

    static void Toimita(Viesti m, PhotonView v)
    {
        if (v == null) return;
        bool muille = m.kohde == PhotonTargets.Others || m.kohde == PhotonTargets.OthersBuffered;
        if (muille && v == m.lahettaja) return;
        if (m.kohde == PhotonTargets.MasterClient && v.client != masterClient) return;
        foreach (Component c in v.gameObject.komponentit.ToArray())
        {
            MethodInfo metodi = c.GetType().GetMethod(m.metodi, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (metodi != null && metodi.IsDefined(typeof(PunRPC))) Engine.Kutsu((UnityEngine.MonoBehaviour)c, m.metodi, m.arvot);
        }
    }

    // Each frame every copy that is there joins, then every owner's copy writes its state and
    // every other copy of that view reads it.
    internal static void Sarjallista()
    {
        foreach (UnityEngine.MonoBehaviour mb in Engine.Kaynnissa())
        {
            if (!(mb is PhotonView oma) || oma.destroyed) continue;
            Liity(oma);
            if (!oma.isMine) continue;
            PhotonStream kirjoitus = new PhotonStream { isWriting = true };
            Engine.Viesti(oma.gameObject, "OnPhotonSerializeView", kirjoitus, new PhotonMessageInfo());
            if (kirjoitus.arvot.Count == 0) continue;
            foreach (PhotonView v in Kopiot(oma.viewID))
                if (v != oma && !v.isMine)
                {
                    Liity(v);
                    Engine.Viesti(v.gameObject, "OnPhotonSerializeView", new PhotonStream { arvot = kirjoitus.arvot }, new PhotonMessageInfo());
                }
        }
    }
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
    }
}
