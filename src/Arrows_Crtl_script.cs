using UnityEngine;

public class Arrows_Crtl_script : MonoBehaviour
{
    public GameObject Arrow1, Arrow2;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.tag == "Player")
        {
            Arrow1.SetActive(false);
            Arrow2.SetActive(true);
            // Disabling itself keeps the arrow swap from repeating on later entries.
            gameObject.SetActive(false);
        }
    }
}
