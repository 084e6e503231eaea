/*
 * Runs a paged intro. After 3.4 seconds it swaps cameras and shows the first page in lappa, and
 * each SeuraavaSivu call hides the current page. After the last page, JatkaPelia freezes the
 * animator and the tree, waits 2.4 seconds, raises UActiveObjective to at least 5 and loads
 * OUTSIDE through Photon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;


public class JeffAI : MonoBehaviour
{
	private int sivu;

	public GameObject[] lappa;

	public GameObject Kamera1;
	public GameObject Kamera2;
	
	public Animator JeffAnimator;
	public BehaviorTree JeffTree;
	

	void Start()
	{
				StartCoroutine(SwitchCamera());
	}
	
	private IEnumerator SwitchCamera()
	{
		yield return new WaitForSeconds(3.4f);
			Kamera1.SetActive(false);
			Kamera2.SetActive(true);
			lappa[0].SetActive(true);
	}

	public void SeuraavaSivu()
	{
		
		if(lappa.Length < sivu+1)
		{
			Click();
		lappa[sivu].SetActive(false);
			StartCoroutine(JatkaPelia());
		}else{
		
		Click();
		lappa[sivu].SetActive(false);
		
		// With three pages, the calls at sivu 0 and 1 show the next page. The call at sivu 2
		// starts JatkaPelia and leaves sivu at 3.
		if(lappa.Length > sivu+1)
		{
			lappa[sivu+1].SetActive(true);
		}else{
			StartCoroutine(JatkaPelia());
		}
		
			sivu = sivu+1;
		}
	}
	
	
	private IEnumerator JatkaPelia()
	{
		JeffAnimator.speed = 0;
		JeffTree.enabled = false;
		yield return new WaitForSeconds(2.4f);
		
		if(PlayerPrefs.GetInt("UActiveObjective")<5)
		{
		PlayerPrefs.SetInt("UActiveObjective",5);
		}
		PlayerPrefs.SetInt("KohtaOutside",3);
		PlayerPrefs.SetString("MinneSiirrytaan","OUTSIDE");
		PhotonNetwork.LoadLevel("OUTSIDE");
	}
	
	void Click(){
		
	}
}
