/*
 * On its first enable, shows Helicopter, switches to HeliViewCmera, freezes the player's rigidbody
 * and enables the helicopter Animator three seconds later. When a collider tagged heliAccidentview
 * enters the trigger, the player is unfrozen and, over the next three seconds, MainCamera returns,
 * realhelicptr replaces Helicopter, and Distin_1 may be moved.
 */
using UnityEngine;
using System.Collections;



public class HeliAnimScript : MonoBehaviour {

public GameObject Helicopter;
public  GameObject HeliViewCmera;
public  GameObject MainCamera;
public GameObject realhelicptr;
public GameObject hellipad;
public GameObject Distin_1;
public GameObject player;
/// <summary>
/// Set by the first OnEnable so that later re-enables skip the setup.
/// </summary>
bool Once;

	// Use this for initialization
	void Start () {
	
	}
	
	
	void Update () {
		
	}

	void OnTriggerEnter(Collider Other){
		if (Other.tag=="Player") {
		} 
		if (Other.tag=="heliAccidentview") {
			StartCoroutine(heliTriger());
			player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}
	}
	IEnumerator heliTriger(){
		yield return new WaitForSeconds(1);
		HeliViewCmera.SetActive (false);
		MainCamera.SetActive (true);

		yield return new WaitForSeconds(2);
		Helicopter.SetActive (false);
		realhelicptr.SetActive (true);

		// Distin_1 keeps its x and z; only its height changes, and only in build index 7 or 8.
		if (Application.loadedLevel==7) {
			Distin_1.transform.position = new Vector3(Distin_1.transform.position.x,91.470f,Distin_1.transform.position.z);
		} else if  (Application.loadedLevel==8) {
			Distin_1.transform.position = new Vector3(Distin_1.transform.position.x,71.560f,Distin_1.transform.position.z);
		}
	}

	void OnEnable(){
		if (!Once){
			Helicopter.SetActive (true);
			StartCoroutine(CameraAnim());
			HeliViewCmera.SetActive (true);
			MainCamera.SetActive (false);
			player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			Once = true;
		}
	}
	IEnumerator CameraAnim(){

		yield return new WaitForSeconds(3);
		Helicopter.GetComponent<Animator> ().enabled=true;

	}
}
