/*
 * Records this object's local position, rotation and Rigidbody velocity every frame into three
 * parallel lists while OnTenter1.rewindBool is not true, keeping at most the latest listLimit
 * entries. Draging later snaps the object back to the state at indexVal, which the caller sets
 * first. RewindPlayClick ends a rewind by resetting the index, restoring time scale, clearing the
 * shared rewind flag and releasing Rigidbody constraints.
 */
using System.Collections.Generic;
using UnityEngine;

public class RewindObjectsTimeKeeper : MonoBehaviour
{
    public int indexVal;
    float counter;

    bool isRewinding;

    Rigidbody rb;
    /// <summary>
    /// Static, so shared by every instance; it turns true once indexVal reaches listLimit and is
    /// reset in Start.
    /// </summary>
    public static bool IndexIcrementBool;

    List<Vector3> positionVal = new List<Vector3>();
    List<Vector3> rotationVal = new List<Vector3>();
    List<Vector3> velocityVal = new List<Vector3>();
    int listLimit = 300;

    int timeLimitInSeconds = 4;

    public GameManagerzz GamplayScript;

    // Use this for initialization
    void Start()
    {
        // This lookup must come before the RewindPlayClick call below, which uses GamplayScript.
        GamplayScript = FindObjectOfType(typeof(GameManagerzz)) as GameManagerzz;

        listLimit = 300;
        rb = GetComponent<Rigidbody>();


        indexVal = 0;
        IndexIcrementBool = false;
        RewindPlayClick();
        // Invoke finds the method by its name string, so renaming RewindPlayClick would silently
        // stop this repeat reset 1.5 seconds after start.
        Invoke("RewindPlayClick", 1.5f);
    }


    public void Draging()
    {
        isRewinding = true;
        Rewind();
    }

    void Update()
    {
        if (OnTenter1.rewindBool != true)
        {

            if (counter < timeLimitInSeconds)
            {
                counter += Time.deltaTime;
            }
            isRewinding = false;



            if (!isRewinding)
            {
                positionVal.Add(transform.localPosition);
                rotationVal.Add(transform.localEulerAngles);
                velocityVal.Add(rb.velocity);

                // indexVal counts recorded frames and stops at listLimit (300).
                if (indexVal < listLimit)
                {
                    indexVal += 1;
                }

                if (indexVal >= listLimit)
                {
                    IndexIcrementBool = true;
                }
            }
            // Once the lists hold listLimit states, the oldest entry is dropped each frame, so the
            // lists stop growing; a full buffer holds the latest listLimit - 1 states (indices 0 to 298).
            if (positionVal.Count >= listLimit && !isRewinding)
            {
                positionVal.RemoveAt(0);
                rotationVal.RemoveAt(0);
                velocityVal.RemoveAt(0);
            }
        }
    }


    void Rewind()
    {
        // The slider's index can pass the last state the lists hold.
        indexVal = Mathf.Min(indexVal, positionVal.Count - 1);
        // Index 0 is never applied; for example, with 10 stored states and indexVal 15, the clamp
        // gives 9, which is applied.
        if (indexVal > 0)
        {
            transform.localPosition = positionVal[indexVal];
            transform.localEulerAngles = rotationVal[indexVal];
            rb.velocity = velocityVal[indexVal];
        }

    }

    public void RewindPlayClick()
    {
        indexVal = 0;
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        OnTenter1.rewindBool = false;
        GamplayScript.RewindPlayClick();
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

    }
}
