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

    void FalseRigid()
    {
        // GameManagerzz freezes the game on VehicleDropBool; rewindBool stops the rewind objects
        // recording while the player drags, until RewindPlayClick clears it.
        VehicleDropBool = true;
        OnTenter1.rewindBool = true;
    }
   
}
