/*
 * Hides this object two seconds after it starts, by invoking loading through its name.
 */
using UnityEngine;

public class loadingScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        Invoke("loading",2);
	}

    void Update()
    {
    }


    public void loading()
    {
        gameObject.SetActive(false);
        
    }
}
