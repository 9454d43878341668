/*
 * Runs a timed pickup sequence for the ambulance: trigger enter and exit events count
 * Player-tagged colliders, and when four are inside for over two seconds the ambulance is frozen
 * and the canvas shown. OpenDoors, called from outside this class, then starts chained phases in
 * Update, each gated by a bool and timed by the one shared timer, swapping cameras and characters
 * before releasing the ambulance, closing the doors and finally disabling this object. Phases hand
 * off by setting the next flag and resetting the timer.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class patientIN : MonoBehaviour
{
    public Animator leftDoor;
    public Animator rightDoor;
   public GameObject strecher;
   public GameObject camera1;
   public GameObject mainCamera;
    public GameObject patientPick;
    /// <summary>
    /// Shared by every phase in Update; each phase resets it when handing off.
    /// </summary>
    float timer;
    public bool timerBool;
    bool timerBool2;
    public GameObject ambulance;
    public GameObject hospitalSign;
    
    public GameObject destination;
    public GameObject BackMan;
    public GameObject sitBackMan;
    public GameObject Cam2;
    public int parkingValue;

    bool withinAreaBool,doorBool;
    
    public GameObject canvas;

    public GameObject parkingArea;
     
    public GameObject ParkingSign;
    public GameObject campechay;
    public Animator stoper;
    public GameObject Bench;

   
    void Start()
    {
       
        timerBool = false;
        timerBool2 = false;
        parkingValue=0;

       

       // Any stored value other than 1, including an unset key, pauses all audio.
       if(PlayerPrefs.GetInt("vol")==1)
      {
       AudioListener.pause =false;
      }
      else
      {
       AudioListener.pause =true;
      }
      
    
    }


    void Update()
    {
      
       if(withinAreaBool)
        {
        timer += Time.deltaTime;
        if(timer > 2)
        {
        // Clears the timer flag on the GameManagerzz found on the object named Canvas.
        GameObject.Find("Canvas").GetComponent<GameManagerzz>().timerBool = false;
        ambulance.GetComponent<Rigidbody>().isKinematic=true;

        mainCamera.SetActive(false);
        campechay.SetActive(true);
         canvas.SetActive(true);
         ParkingSign.SetActive(false);
         withinAreaBool=false;
         parkingArea.SetActive(false);
        stoper.enabled=false;
        timer=0;
        
        }
        }

      if(doorBool)
        {
        timer += Time.deltaTime;
        if(timer > 1.7f)
        {
        campechay.SetActive(false);
        Cam2.SetActive(true);       
        sitBackMan.SetActive(false);
        BackMan.SetActive(true);
        doorBool=false;
        timerBool=true;
        timer=0;        
        }
        }

        if(timerBool)
        {
        timer += Time.deltaTime;
        if(timer > 1.7f)
        {
        timerBool = false;
        timerBool2 = true;
        strecher.SetActive(true);
        camera1.SetActive(true);
        Cam2.SetActive(false);
        patientPick.SetActive(false);
        sitBackMan.SetActive(true);
        BackMan.SetActive(false);
        timer=0;
        
        }
        }

        if(timerBool2)
        {
        timer += Time.deltaTime;
        // This block repeats every frame from five seconds until seven, since the timer is not
        // reset here.
        if(timer > 5)
        {
        ambulance.GetComponent<Rigidbody>().isKinematic = false;    
        strecher.SetActive(true);
        camera1.SetActive(false);
        mainCamera.SetActive(true);
        patientPick.SetActive(false);
        ambulance.GetComponentInParent<Rigidbody>().isKinematic = false;
       
        leftDoor.SetBool("LDO",false);
        rightDoor.SetBool("RDO",false);
        leftDoor.SetBool("LDC",true);
        rightDoor.SetBool("RDC",true);
        hospitalSign.SetActive(true);
        destination.SetActive(true);
        GameObject.Find("Canvas").GetComponent<GameManagerzz>().timerBool=true;
        }
        // Two seconds after the release, hides the stretcher and bench and disables this object,
        // ending Update.
        if(timer > 7)
        {  
        strecher.SetActive(false);
        Bench.SetActive(false);
        this.gameObject.SetActive(false);
        timerBool2=false;
        }
        }

   
       
    }
   void OnTriggerEnter(Collider col)
    {
    if(col.tag=="Player")
    {
     // Counts Player-tagged colliders currently inside; WithinArea arms parking only when exactly
     // four are.
     parkingValue++;
     WithinArea();
    }
    }
   void OnTriggerExit(Collider col)
    {
    if(col.tag=="Player")
    {
     parkingValue--;
     Out();
    }
    }
   public void WithinArea()
   {
    // Checked only on entry, so parking arms when the fourth collider enters, not when a fifth
    // leaves.
    if(parkingValue==4)
    {
     withinAreaBool=true;
     ParkingSign.SetActive(true);
    }
    
   }
   public void Out()
   {
     // Any single exit cancels parking and resets the shared timer, even if other colliders stay.
     withinAreaBool=false;
     ParkingSign.SetActive(false);
     timer=0;
   }

   public void OpenDoors()
   {
   
    leftDoor.SetBool("LDO",true);
    rightDoor.SetBool("RDO",true);
    Bench.SetActive(true);   
    doorBool=true;
    canvas.SetActive(false);
   }

}
