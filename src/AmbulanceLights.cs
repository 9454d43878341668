/*
 * Drives a vehicle's flashing lights and a two-state gear selector, with both depending on the
 * "allowgears" player preference. Start reads that preference and lays out the HUD for manual mode
 * (gear buttons, handbrake at its side anchor) or automatic mode (brake button, handbrake at its
 * middle anchor, top speed 50). Update alternates two light groups while manual mode is on. gear
 * toggles the selector and calls the car's DorR, while Manual_Gears and Auto_Gears rewrite the
 * preference and HUD at runtime.
 */
using UnityEngine;
using UnityEngine.UI;
public class AmbulanceLights : MonoBehaviour
{
    float timer;
    public GameObject light1;
    public GameObject light2;
    public GameObject light3;
    public GameObject light4;
    public GameObject light5;
    public GameObject light6;
    /// <summary>
    /// Picks the visible light group: true shows lights 1 to 4, false shows lights 5 and 6.
    /// </summary>
    bool oN;
    public RCCCarControllerV2 carObj;
    /// <summary>
    /// 2 stands for D and 1 for R, matching the lever bools and sprites set in gear.
    /// </summary>
    int gearValue;
    public Animator lever;
    public GameObject D;
    public GameObject R;
    public Sprite Ddim;
    public Sprite DHig;
    public Sprite Rdim;
    public Sprite RHig;
    public GameObject Gear_btns;
    public GameObject HandBrakeBtn, BrakeBtn, Autobtn, manualbtn;
    public GameObject Handbrake_Side, HandBrake_Mid;
    // Use this for initialization
    void Start()
    {
        // A stored value other than 0 or 1 matches neither branch, so the HUD stays as placed in
        // the scene.
        if (PlayerPrefs.GetInt("allowgears") == 1)
        {
            Gear_btns.SetActive(true);
            HandBrakeBtn.GetComponent<Image>().enabled = true;
            BrakeBtn.GetComponent<Image>().enabled = false;
            gearValue = 2;
            oN = false;
            Autobtn.SetActive(false);
            manualbtn.SetActive(true);
            HandBrakeBtn.GetComponent<RectTransform>().position = Handbrake_Side.GetComponent<RectTransform>().position;
        }
        else if (PlayerPrefs.GetInt("allowgears") == 0)
        {
            Gear_btns.SetActive(false);
            HandBrakeBtn.GetComponent<Image>().enabled = false;
            BrakeBtn.GetComponent<Image>().enabled = true;
            Autobtn.SetActive(true);
            manualbtn.SetActive(false);
            // Within this class the speed cap is set only here, once, at start.
            carObj.maxspeed = 50f;
            HandBrakeBtn.GetComponent<RectTransform>().position = HandBrake_Mid.GetComponent<RectTransform>().position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Menu");
        }
        // The timer also runs in automatic mode, so after Manual_Gears the lights usually flip on
        // the very next frame.
        timer += Time.deltaTime;
        if (PlayerPrefs.GetInt("allowgears") == 1)
        {
            // Each flip resets the timer to 0, so the groups alternate once the timer passes one
            // second.
            if (timer > 1)
            {
                oN = !oN;
                if (oN)
                {
                    light1.SetActive(true);
                    light2.SetActive(true);
                    light3.SetActive(true);
                    light4.SetActive(true);
                    light5.SetActive(false);
                    light6.SetActive(false);
                    timer = 0;
                }
                else if (!oN)
                {
                    light1.SetActive(false);
                    light2.SetActive(false);
                    light3.SetActive(false);
                    light4.SetActive(false);
                    light5.SetActive(true);
                    light6.SetActive(true);
                    timer = 0;
                }
            }
        }
    }
    public void gear()
    {
        if(PlayerPrefs.GetInt("allowgears") == 1) {
             // Increment then wrap: 2 becomes 3 and wraps to 1 (R), and 1 becomes 2 (D), so each
             // press toggles.
             gearValue++;
        if (gearValue > 2)
        {
            gearValue = 1;
        }
        if (gearValue == 1)
        {
            lever.SetBool("D", false);
            lever.SetBool("R", true);
            D.GetComponent<Image>().sprite = Ddim;
            R.GetComponent<Image>().sprite = RHig;
        }
        else if (gearValue == 2)
        {
            lever.SetBool("D", true);
            lever.SetBool("R", false);
            D.GetComponent<Image>().sprite = DHig;
            R.GetComponent<Image>().sprite = Rdim;
        }
        // Runs on every press in manual mode, after the lever and sprites have been updated.
        carObj.DorR(); 
        }
    }
    public void ChangeLights()
    {
        if (PlayerPrefs.GetInt("allowgears") == 1)
        {
            // The six fields are rebound by scene path when this is called, and only when the
            // preference is 1.
            light1 = GameObject.Find("AMBULANCE 06 (1)/Chassis/True");
            light2 = GameObject.Find("AMBULANCE 06 (1)/Chassis/True (1)");
            light3 = GameObject.Find("AMBULANCE 06 (1)/Chassis/True (2)");
            light4 = GameObject.Find("AMBULANCE 06 (1)/Chassis/True (3)");
            light5 = GameObject.Find("AMBULANCE 06 (1)/Chassis/False");
            light6 = GameObject.Find("AMBULANCE 06 (1)/Chassis/False (1)");
        }
    }
    public void Manual_Gears()
    {
        PlayerPrefs.SetInt("allowgears", 1);
        Gear_btns.SetActive(true);
        HandBrakeBtn.GetComponent<Image>().enabled = true;
        BrakeBtn.GetComponent<Image>().enabled = false;
        // Resetting to 2 (D) means the next gear press selects R.
        gearValue = 2;
        HandBrakeBtn.GetComponent<RectTransform>().position = Handbrake_Side.GetComponent<RectTransform>().position;
    }
    public void Auto_Gears()
    {
        // Once the preference is 0, Update stops flipping the lights and gear does nothing.
        PlayerPrefs.SetInt("allowgears", 0);
        Gear_btns.SetActive(false);
        HandBrakeBtn.GetComponent<Image>().enabled = false;
        BrakeBtn.GetComponent<Image>().enabled = true;
        HandBrakeBtn.GetComponent<RectTransform>().position = HandBrake_Mid.GetComponent<RectTransform>().position;
    }
}
