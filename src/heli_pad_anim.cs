/*
 * Switches on the helipad's Animator once a Player-tagged collider enters this object's trigger.
 */
using UnityEngine;

public class heli_pad_anim : MonoBehaviour
{
    public GameObject HeliPad;

	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			HeliPad.GetComponent<Animator>().enabled = true;
		}
		
	}
}
