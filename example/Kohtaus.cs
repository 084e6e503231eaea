// The engine's part of a map scene, on the stand-ins: the objects that the game's scripts find by
// name, wired as the scene would hold them. Art and prefabs are blank placeholders.
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tactical;

public class Kohtaus
{
    public muuttujat Muuttujat;
    public PHOTON Photon;
    public GameObject Batman;
    public Objectives Tavoitteet;
    public LetTheGameBegin Peli;
    public DogSet Koira;

    /// <summary>
    /// Gives each empty GameObject field of the component a blank child named after the field, and
    /// each empty GameObject array two of them.
    /// </summary>
    public static T Tayta<T>(T komponentti) where T : Component
    {
        foreach (FieldInfo kentta in typeof(T).GetFields())
        {
            if (kentta.FieldType == typeof(GameObject) && kentta.GetValue(komponentti) == null)
            {
                kentta.SetValue(komponentti, Lapsi(kentta.Name, komponentti.gameObject));
            }
            if (kentta.FieldType == typeof(GameObject[]) && kentta.GetValue(komponentti) == null)
            {
                kentta.SetValue(komponentti, new[] { Lapsi(kentta.Name, komponentti.gameObject), Lapsi(kentta.Name, komponentti.gameObject) });
            }
        }
        return komponentti;
    }

    public static GameObject Lapsi(string nimi, GameObject vanhempi)
    {
        GameObject lapsi = new GameObject(nimi);
        lapsi.transform.parent = vanhempi.transform;
        return lapsi;
    }

    /// <summary>A placeholder with a Text, as the scene's labels are.</summary>
    public static GameObject Teksti(string nimi, GameObject vanhempi)
    {
        GameObject teksti = Lapsi(nimi, vanhempi);
        teksti.AddComponent<Text>();
        return teksti;
    }

    /// <summary>The avatar prefab that PHOTON spawns for each player.</summary>
    public static GameObject Avatar()
    {
        GameObject avatar = Engine.Prefab("Catwoman");
        avatar.AddComponent<PhotonView>();
        avatar.AddComponent<DogRemover>().Koira = Lapsi("Koira", avatar);
        NetworkCharacter hahmo = avatar.AddComponent<NetworkCharacter>();
        hahmo.PlayerNameField = Teksti("PlayerNameField", avatar);
        hahmo.KoiranNameField = Teksti("KoiranNameField", avatar);
        hahmo.animController = avatar.AddComponent<Animator>();
        hahmo.energySlider = Lapsi("energySlider", avatar).AddComponent<Slider>();
        Tayta(hahmo);
        return avatar;
    }

    /// <summary>The map's dog, with its agent and behaviour tree off until DogSet sets it going.</summary>
    public static DogSet UusiKoira(GameObject batman)
    {
        DogSet koira = new GameObject("DogSet").AddComponent<DogSet>();
        koira.Batman = batman;
        Tayta(koira);
        koira.DogMesh.AddComponent<NavMeshAgent>().enabled = false;
        koira.dogTree = koira.gameObject.AddComponent<BehaviorTree>();
        koira.dogTree.enabled = false;
        koira.koiraCollider = koira.gameObject.AddComponent<Collider>();
        koira.PlayerNameField.AddComponent<InputField>();
        koira.DogName.AddComponent<Text>();
        return koira;
    }

    /// <summary>The map that "MinneSiirrytaan" names, with what the start of the game touches.</summary>
    public static Kohtaus Kartta(string palvelin)
    {
        Kohtaus k = new Kohtaus();
        GameObject muuttujatGO = new GameObject("Muuttujat");
        k.Muuttujat = muuttujatGO.AddComponent<muuttujat>();
        k.Muuttujat.palvelin = palvelin;
        muuttujatGO.AddComponent<dontDestroyOnLoad>();
        Avatar();

        k.Batman = new GameObject("Batman");
        k.Batman.tag = "Player";
        k.Batman.AddComponent<Health>().currentHealth = 64;
        GameObject batmanAnim = Lapsi("BatmanAnim", k.Batman);
        batmanAnim.AddComponent<Animator>();
        batmanAnim.AddComponent<pelaajanAnimointi>().Joystick = batmanAnim.AddComponent<Joystick>();

        GameObject photonOS = new GameObject("PhotonOS");
        k.Photon = photonOS.AddComponent<PHOTON>();
        k.Photon.Batman = k.Batman;
        k.Photon.Koira = k.Koira = UusiKoira(k.Batman);
        k.Photon.spawnPisteet = new[] { Lapsi("Spawn0", photonOS).transform, Lapsi("Spawn1", photonOS).transform };
        k.Photon.spawnPisteet[1].position = new Vector3(10, 0, 4);

        new GameObject("luoti").transform.position = new Vector3(20, 0, 0);
        GameObject textObjectives = new GameObject("TextObjectives");
        k.Tavoitteet = Tayta(textObjectives.AddComponent<Objectives>());
        k.Tavoitteet.ObjectivesTextHeader.AddComponent<Text>();
        Tayta(k.Tavoitteet.tutoriaaliNuoli.AddComponent<lookAtArrow>()).TaloTarget = new GameObject("Talo").transform;

        GameObject osuus = new GameObject("OSuus");
        k.Peli = osuus.AddComponent<LetTheGameBegin>();
        k.Peli.Pelaaja = k.Batman;
        k.Peli.energySlider = Lapsi("energySlider", osuus).AddComponent<Slider>();
        Tayta(k.Peli);
        k.Peli.zoomRoutineAlussa = Tayta(k.Peli.MainCamera.AddComponent<zoomRoutine>());
        Tayta(k.Peli.GameOverCamera.AddComponent<zoomRoutine>());
        CanvasLobbyLoader stats = k.Peli.STATS.AddComponent<CanvasLobbyLoader>();
        stats.logText = new[] { Teksti("Name", k.Peli.STATS), Teksti("Kills", k.Peli.STATS), Teksti("Bullets", k.Peli.STATS) };
        return k;
    }
}
