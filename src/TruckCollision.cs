using UnityEngine;

public class TruckCollision : MonoBehaviour
{   
    public static bool VehicleDropBool;
    void Start()
    {
        // Static flags outlive scene reloads, so each scene start clears them here.
        VehicleDropBool = false;
        RewindObjectsTimeKeeper.IndexIcrementBool = false;
    }

    void Update()
    {               
    }
    
    public void rewiindunlimit()
    {
        if (RewindObjectsTimeKeeper.IndexIcrementBool)
        {
            if (!VehicleDropBool) Invoke("FalseRigid", 1f);
        }        
    }
   
}
