/*
 * When poistaKoira is called, destroys the Koira object if one is assigned.
 */
using UnityEngine;

public class DogRemover : MonoBehaviour {

public GameObject Koira;


public void poistaKoira (){

	if ( Koira != null ) {
			Destroy(Koira);
		}
}
  

}
