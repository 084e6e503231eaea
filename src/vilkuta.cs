/*
 * Toggles VilkutaTata every 2 s. The first Update flips nakyyVaiEi to true and hides the object
 * again, so it first appears after about 2 s.
 */
using UnityEngine;

public class vilkuta : MonoBehaviour {

    float nextBlink182;
    bool nakyyVaiEi;
    public GameObject VilkutaTata;

	// Use this for initialization
	void Start () {
        VilkutaTata.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        if (Time.time > nextBlink182)
        {
            nextBlink182 = Time.time + 2f;
            nakyyVaiEi = !nakyyVaiEi;
            if (nakyyVaiEi)
            {
                VilkutaTata.SetActive(false);
            }
            else
            {
                VilkutaTata.SetActive(true);
            }
        }
    }
}
