/*
 * Freezes the game and opens a rewind scrubber when TruckCollision.VehicleDropBool is raised, then
 * resumes play on request. While SaveLastPos is false, each frame writes the slider's floored
 * value into every RewindObjectsTimeKeeper's indexVal, so dragging the slider scrubs the objects.
 * RewindPlayClick restores time and audio and hides the rewind UI, and 1.5 seconds later DElayPlay
 * re-enables controls, clears the drop flag, frees the listed rigidbodies' constraints and sets
 * SaveLastPos again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerzz : MonoBehaviour
{
    public bool GameStart;
    public bool SaveLastPos;
    public RewindObjectsTimeKeeper[] RewindObj;
    public Rigidbody[] RewindRigidBody;
    public Slider slider;
    public GameObject RewindSliderBtn,RewindPlayBtn;
    public AudioClip btn_click;
    public GameObject ResetCarBtn;
    public GameObject CamBtn;
    public GameObject Gas, Brake, Handbrake, Left, Right, CarTimer;
    public static int MobileControlCounter;
    /// <summary>
    /// The level timer's flag: patientIN clears it for the pickup cutscene and sets it again after.
    /// </summary>
    public bool timerBool;

    void Awake()
    {
        Handheld.StartActivityIndicator();
        // Static, so it outlives scene reloads and is reset here.
        MobileControlCounter = 1;
    }
    void Start()
    {
        Time.timeScale = 1.0f;
        Handheld.StartActivityIndicator();
        // With a minimum of 1, the floored index never drops below 1.
        slider.minValue = 1f;
        SaveLastPos = true;
        CamBtn.SetActive(true);
        TruckCollision.VehicleDropBool = false;
    }
    void Update()
    {  
        if (!SaveLastPos)
        {            
            for (int j = 0; j < RewindObj.Length; j++)
            {
                // For example, a slider value of 12.7 gives index 12.
                RewindObj[j].indexVal = Mathf.FloorToInt(slider.value);
            }
        }        
        if (TruckCollision.VehicleDropBool)
        {            
            // The drop flag stays raised until DElayPlay, so SaveLastPos limits the freeze and UI
            // setup to the first such frame.
            if (SaveLastPos)
            {
                RewindSliderBtn.SetActive(true);
                RewindPlayBtn.SetActive(true);
                Time.timeScale = 0f;
                SaveLastPos = false;                
            }           
            AudioListener.pause = true;            
            MobileControlCounter = 0;
        }        
    }
    public void RewindPlayClick()
    {
        // Time must run before Invoke, whose delay counts scaled time and would never elapse at a
        // time scale of 0.
        Time.timeScale = 1f;
        AudioListener.pause = false;       
        RewindSliderBtn.SetActive(false);
        RewindPlayBtn.SetActive(false);
        Invoke("DElayPlay", 1.5f);
        // The slider's top, 298, is an index every full rewind buffer holds.
        slider.maxValue = 298;
        slider.value = 298;
    }
    void DElayPlay()
    {        
        MobileControlCounter = 1;
        TruckCollision.VehicleDropBool = false;        
        for (int j = 0; j < RewindRigidBody.Length; j++)
        {
            RewindRigidBody[j].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }         
        SaveLastPos = true;
        Invoke("AllCarTriggerCheck", 1.5f);
    }
    
}
