/*
 * Sets up the dog for this scene from the saved PlayerPrefs integer "dogState" and offers UI
 * handlers that change that value. Start reads the state and shows, hides or activates the dog
 * mesh, its NavMeshAgent, its behavior tree, the TakeTheDog prompt and the collider to match it.
 * KeepTheDog saves 2 and NoDog saves 3, so later Start and placeDogHere calls act on those values.
 * DogNameOK stores a typed or generated dog name and closes the naming UI.
 */
using UnityEngine;
using UnityEngine.UI;
using BehaviorDesigner.Runtime;

public class DogSet : MonoBehaviour
{
	public bool DogIsHere;
    public GameObject DogMesh;
    public GameObject TakeTheDog;
    public Collider koiraCollider;
    public GameObject Batman;
    public BehaviorTree dogTree;
    public GameObject PlayerNameField;
    public GameObject DogChoose;
    public GameObject DogName;

    // Use this for initialization
    void Start()
    {
    	int dogState = PlayerPrefs.GetInt("dogState");
    	
    	// A missing key reads as 0. With DogIsHere set, that 0 is treated as state 1 for this
    	// scene only, because nothing is written back to PlayerPrefs.
    	if(DogIsHere == true && dogState == 0)
    	{
    		dogState = 1;
    	}
    	
	    if(dogState == 0)
	    {
	    	DogMesh.SetActive(false);
	    }
	    
	    if(dogState == 1)
	    {
	    	// State 1 makes the dog live: its agent and behavior tree are enabled and the mesh is
	    	// shown.
	    	DogMesh.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
	    	dogTree.enabled = true;
	    	DogMesh.SetActive(true);
	    	dogTree.enabled = true;
	    }
	    
	    if(dogState == 2)
	    {
	    	TakeTheDog.SetActive(false);
	    	koiraCollider.enabled = false;
	    	DogMesh.SetActive(true);
	    }
	    
	    if(dogState == 3)
	    {
	    	DogMesh.SetActive(false);
	    	TakeTheDog.SetActive(false);
	    	koiraCollider.enabled = true;
	    }
	}
    
    /// <summary>
    /// Acts only in state 2. It moves the dog to the given point, shifts it 1.4 units along its own
    /// right axis, then turns on navigation and the tree.
    /// </summary>
    public void placeDogHere(Vector3 paikka)
    {
    	int dogState = PlayerPrefs.GetInt("dogState");
    	
	    if(dogState == 2)
	    {
	    	DogMesh.transform.position = paikka;
            DogMesh.transform.Translate(Vector3.right*1.4f);
            DogMesh.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            dogTree.enabled = true;
        }
    }
    
    public void KeepTheDog()
    {
    	PlayerPrefs.SetInt("dogState",2);
    	koiraCollider.enabled = false;
		GameObject.Find("Muuttujat").GetComponent<muuttujat>().postEventID(54);
		DogChoose.SetActive(false);
		DogName.SetActive(true);
    }
    
    public void NoDog()
    {
    	PlayerPrefs.SetInt("dogState",3);
    	TakeTheDog.SetActive(false);
    	koiraCollider.enabled = false;
    	DogMesh.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
    	dogTree.enabled = false;
		GameObject.Find("Muuttujat").GetComponent<muuttujat>().postEventID(55);
    }
    
    public void DogNameOK()
    {
    	// An empty input produces a six-letter name of uppercase A–Z. Character 65 is 'A' and the
    	// integer Random.Range excludes 26, so a roll of 25 gives 'Z'.
    	if(PlayerNameField.GetComponent<InputField>().text != string.Empty)
    	{
    		PlayerPrefs.SetString("Dog Name",PlayerNameField.GetComponent<InputField>().text);
    	}else{
	    	string allRand = string.Empty;
	
	    	char first = (char)(65+Random.Range(0,26));
	      	char second = (char)(65+Random.Range(0,26));
	      	char third = (char)(65+Random.Range(0,26));
        	char fourth = (char)(65+Random.Range(0,26));
        	char fifth = (char)(65+Random.Range(0,26));
        	char sixth = (char)(65+Random.Range(0,26));
        	
        	allRand = allRand + first + second + third + fourth + fifth + sixth;
        	
    		PlayerPrefs.SetString("Dog Name",allRand);
    	}
    	
		TakeTheDog.SetActive(false);
		DogName.SetActive(false);
		GameObject.Find("PhotonOS").GetComponent<bulletsAndKills>().UpdateKillsUI(0);
		// Catwoman is optional, so the name is passed to its NetworkCharacter only when that
		// object exists.
		if(GameObject.Find("Catwoman") != null){
			GameObject.Find("Catwoman").GetComponent<NetworkCharacter>().GiveDogAName(PlayerPrefs.GetString("Dog Name"));
		}
    }
}
