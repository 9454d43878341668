/*
 * When a collider tagged "Heli" enters this trigger, it sets ifnotinCircle on the helicopter and
 * locks its horizontal position; in build index 3 it shows throtleDwn only while the Throtle
 * slider is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class leCircTrigger : MonoBehaviour {

	public GameObject Heli;
	public GameObject Throtle;
	public GameObject throtleDwn;
    bool OnceAnim;

    float AnimatValue = 1.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        AnimatValue -= Time.deltaTime*2;
    }

	void OnTriggerEnter (Collider col){ 
		if(col.gameObject.tag == "Heli"){
			Heli.GetComponent<HelicopterController>().ifnotinCircle = true;
			// Combining both flags stops X and Z movement while leaving Y and rotation free.
			Heli.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;

			if (Application.loadedLevel == 3) {
				if(Throtle.GetComponent<Slider>().value <= 0)
				{
					throtleDwn.SetActive(false);
				}
				else
				{
					throtleDwn.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Unlike entry, this has no tag check, so any collider remaining inside keeps refreshing
	/// throtleDwn each physics step.
	/// </summary>
	void OnTriggerStay (Collider col){
		
		if (Application.loadedLevel == 3) {
			if(Throtle.GetComponent<Slider>().value <= 0)
			{
				throtleDwn.SetActive(false);
			}
			else
			{
				throtleDwn.SetActive(true);
			}
		}
	}



}
