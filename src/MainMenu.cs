/*
 * Runs the main menu. Buttons switch between the main, mode, level selection and options panels,
 * and the level buttons load a named scene and start the device's activity indicator. Start reads
 * PlayerPrefs to write first-run defaults, pick a quality level from system memory, remove level
 * locks, and restore the gear, vibration, volume and sensitivity indicators. The option buttons
 * save each choice under short keys (vib, vol, SC, S, T, B, allowgears), so Start and options can
 * rebuild the same state later. While the menu is open, isvib, isVol and SenitivityCounter mirror
 * those keys. The remaining buttons open fixed external links or share the store page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour
{
    public GameObject Mmenu;
    public GameObject ModeScreen;
    public GameObject SelectionScreen;
    public GameObject normal, challenge;

    public RectTransform steering;
    public RectTransform tilt;
    public RectTransform buttons;
    public GameObject Options;
    public GameObject vibOn, vibOff;
    /// <summary>
    /// Mirrors the saved "vib" value: Start sets it and vibration flips it.
    /// </summary>
    bool isvib;
    public GameObject volon, voloff;
    bool isVol;

    /// <summary>
    /// Blue and Dark objects form five pairs, and pair k is the only pair shown when the
    /// sensitivity level is k.
    /// </summary>
    public GameObject Blue1,
        Blue2,
        Blue3,
        Blue4,
        Blue5,
        Dark1,
        Dark2,
        Dark3,
        Dark4,
        Dark5;
    /// <summary>
    /// Sensitivity level from 1 to 5. Start loads it from "SC", Sensitivity advances it, and
    /// options reads it to draw the indicator.
    /// </summary>
    int SenitivityCounter;
    /// <summary>
    /// Start reads indices 1 to 15, so the array needs at least 16 entries. Index 0 is never
    /// touched here.
    /// </summary>
    public GameObject[] lockArray;
    public AudioSource music;

    public GameObject auto_tick,manual_tick;
    public GameObject  playbtn_hilighter,modbtn_hilighter,lvl1btn_hilighter;
    /// <summary>
    /// Passes a title and the store page link to SocialNetworks.ShareURL.
    /// </summary>
    public void ShareB()
    {
        SocialNetworks.ShareURL(
            "Offroad Ambulance Heli Rescue",
            "https://play.google.com/store/apps/details?id=com.example.helicopter.ambulance.rescue911"
        );
    }

    /// <summary>
    /// Opens the developer's store page through Application.OpenURL.
    /// </summary>
    public void MoreB()
    {
        Application.OpenURL(
            "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en"
        );
    }

    public void Face()
    {
        Application.OpenURL("https://www.facebook.com/example.studio");
    }

    public void Insta()
    {
        Application.OpenURL("https://www.instagram.com/example.studio/");
    }

    public void Twitter()
    {
        Application.OpenURL("https://twitter.com/example_studio");
    }

    /// <summary>
    /// The mailto link opens the mail app with the subject and body already filled in.
    /// </summary>
    public void Gmail()
    {
        Application.OpenURL(
            "mailto:feedback@studio.example?subject=Email&body=from Unity"
        );
    }

    void Start()
    {


        // systemMemorySize is in megabytes. More than 1024 selects quality index 2, and anything
        // else selects 0. The indices refer to the project's quality list.
        if (SystemInfo.systemMemorySize > 1024)
        {
            QualitySettings.SetQualityLevel(2);
        }
        else
        {
            QualitySettings.SetQualityLevel(0);
        }
        // GetInt returns 0 for a missing key, so this branch runs when "Hilighter" was never
        // stored or is 0. It shows the highlights and saves the button control scheme at once.
        // Seven seconds later, Buttons resizes the icons to match.
        if(PlayerPrefs.GetInt("Hilighter")==0)
        {
            playbtn_hilighter.SetActive(true);
            modbtn_hilighter.SetActive(true);
            lvl1btn_hilighter.SetActive(true);
            Invoke("Buttons", 7);
            PlayerPrefs.SetInt("S", 0);
            PlayerPrefs.SetInt("T", 0);
            PlayerPrefs.SetInt("B", 1);
        }
        // A value of 1 means manual gears, and any other value means automatic. The ticks follow
        // the saved value here and in Manual_Gears and Auto_Gears.
        if(PlayerPrefs.GetInt("allowgears")==1){
            
            auto_tick.SetActive(false);
            manual_tick.SetActive(true);
        }
        else{
             auto_tick.SetActive(true);
            manual_tick.SetActive(false);
        }
        music.Play();
        // Keys "1" to "15" mark unlocked levels. For example, a stored value of 1 under "4" hides
        // lockArray[4]. Any other value leaves that lock as it was set in the scene.
        for (int i = 1; i <= 15; i++)
        {
            if (PlayerPrefs.GetInt(i.ToString()) == 1)
            {
                lockArray[i].SetActive(false);
            }
        }
        // "OT" records that the defaults were written. On a first run, vibration and sound are on,
        // sensitivity is 3 and button controls are chosen.
        if (PlayerPrefs.GetInt("OT") == 0)
        {
            PlayerPrefs.SetInt("vib", 1);
            PlayerPrefs.SetInt("vol", 1);
            PlayerPrefs.SetInt("SC", 3);
            PlayerPrefs.SetInt("OT", 1);
            PlayerPrefs.SetInt("B", 1);
        }

        // This is read after the defaults are written, so a first run gets level 3 rather than 0.
        SenitivityCounter = PlayerPrefs.GetInt("SC");
        // Writing the value back makes it canonical: any stored value other than 1 becomes 0.
        if (PlayerPrefs.GetInt("vib") == 1)
        {
            isvib = true;
            vibOn.SetActive(true);
            vibOff.SetActive(false);
            PlayerPrefs.SetInt("vib", 1);
        }
        else
        {
            isvib = false;
            vibOn.SetActive(false);
            vibOff.SetActive(true);
            PlayerPrefs.SetInt("vib", 0);
        }
        // AudioListener.pause silences all audio, so the music started above stays silent while
        // sound is off.
        if (PlayerPrefs.GetInt("vol") == 1)
        {
            isVol = true;
            volon.SetActive(true);
            voloff.SetActive(false);
            PlayerPrefs.SetInt("vol", 1);
            AudioListener.pause = false;
        }
        else
        {
            isVol = false;
            volon.SetActive(false);
            voloff.SetActive(true);
            PlayerPrefs.SetInt("vol", 0);
            AudioListener.pause = true;
        }
    }

    void Update() { }

    //------------------------MAIN MENU BUTTONS-----------------------//
    public void Play()
    {
        // Hides the main panel and shows mode selection. ModeBack reverses this.
        Mmenu.SetActive(false);
        ModeScreen.SetActive(true);
    }

    //----------------------MODE SELECTION BUTTONS------------------//

    public void ModeBack()
    {
        Mmenu.SetActive(true);
        ModeScreen.SetActive(false);
    }

    /// <summary>
    /// Shows the selection screen over the mode screen without hiding it. LevelBack hides both
    /// level lists and the selection screen.
    /// </summary>
    public void Normal()
    {
        SelectionScreen.SetActive(true);
        normal.SetActive(true);
    }

    public void Challenge()
    {
        SelectionScreen.SetActive(true);
        challenge.SetActive(true);
    }

    public void LevelBack()
    {
        SelectionScreen.SetActive(false);
        challenge.SetActive(false);
        normal.SetActive(false);
        ModeScreen.SetActive(true);
    }

    //Normal Level Start//



    //-----------------Level Selection Buttons--------------------//
    public void lev1()
    {
        // Scene names do not follow the method numbers: lev2 loads "Level9" and lev3 loads
        // "Level2". Every name used here must be a scene in the build.
        SceneManager.LoadScene("Level1");
        StartCoroutine(Load());
    }

    public void lev2()
    {
        SceneManager.LoadScene("Level9");
        StartCoroutine(Load());
    }

    public void lev2B()
    {
        SceneManager.LoadScene("Level9B");
        StartCoroutine(Load());
    }

    public void lev3()
    {
        SceneManager.LoadScene("Level2");
        StartCoroutine(Load());
    }

    public void lev4()
    {
        SceneManager.LoadScene("Level3");
        StartCoroutine(Load());
    }

    public void lev5()
    {
        SceneManager.LoadScene("Level4");
        StartCoroutine(Load());
    }

    public void lev6()
    {
        SceneManager.LoadScene("Level14");
        StartCoroutine(Load());
    }

    public void lev7()
    {
        SceneManager.LoadScene("Level15");
        StartCoroutine(Load());
    }

    //Challenge Level Start//

    public void Clev1()
    {
        // Challenge buttons load Level5 through Level13, alternating between the 5–8 and 10–13
        // ranges.
        SceneManager.LoadScene("Level5");
        StartCoroutine(Load());
    }

    public void Clev2()
    {
        SceneManager.LoadScene("Level10");
        StartCoroutine(Load());
    }

    public void Clev3()
    {
        SceneManager.LoadScene("Level6");
        StartCoroutine(Load());
    }

    public void Clev4()
    {
        SceneManager.LoadScene("Level11");
        StartCoroutine(Load());
    }

    public void Clev5()
    {
        SceneManager.LoadScene("Level7");
        StartCoroutine(Load());
    }

    public void Clev6()
    {
        SceneManager.LoadScene("Level12");
        StartCoroutine(Load());
    }

    public void Clev7()
    {
        SceneManager.LoadScene("Level8");
        StartCoroutine(Load());
    }

    public void Clev8()
    {
        SceneManager.LoadScene("Level13");
        StartCoroutine(Load());
    }

    public void options()
    {
        // Redraws the saved sensitivity and control choices each time options opens, because other
        // code may have changed them since Start.
        Options.SetActive(true);
        Mmenu.SetActive(false);
        // Only levels 1 to 5 match. Any other value leaves the Blue and Dark objects as they were.
        if (SenitivityCounter == 1)
        {
            Blue1.SetActive(true);
            Blue2.SetActive(false);
            Blue3.SetActive(false);
            Blue4.SetActive(false);
            Blue5.SetActive(false);

            Dark1.SetActive(true);
            Dark2.SetActive(false);
            Dark3.SetActive(false);
            Dark4.SetActive(false);
            Dark5.SetActive(false);
        }
        else if (SenitivityCounter == 2)
        {
            Blue1.SetActive(false);
            Blue2.SetActive(true);
            Blue3.SetActive(false);
            Blue4.SetActive(false);
            Blue5.SetActive(false);

            Dark1.SetActive(false);
            Dark2.SetActive(true);
            Dark3.SetActive(false);
            Dark4.SetActive(false);
            Dark5.SetActive(false);
        }
        else if (SenitivityCounter == 3)
        {
            Blue1.SetActive(false);
            Blue2.SetActive(false);
            Blue3.SetActive(true);
            Blue4.SetActive(false);
            Blue5.SetActive(false);

            Dark1.SetActive(false);
            Dark2.SetActive(false);
            Dark3.SetActive(true);
            Dark4.SetActive(false);
            Dark5.SetActive(false);
        }
        else if (SenitivityCounter == 4)
        {
            Blue1.SetActive(false);
            Blue2.SetActive(false);
            Blue3.SetActive(false);
            Blue4.SetActive(true);
            Blue5.SetActive(false);

            Dark1.SetActive(false);
            Dark2.SetActive(false);
            Dark3.SetActive(false);
            Dark4.SetActive(true);
            Dark5.SetActive(false);
        }
        else if (SenitivityCounter == 5)
        {
            Blue1.SetActive(false);
            Blue2.SetActive(false);
            Blue3.SetActive(false);
            Blue4.SetActive(false);
            Blue5.SetActive(true);

            Dark1.SetActive(false);
            Dark2.SetActive(false);
            Dark3.SetActive(false);
            Dark4.SetActive(false);
            Dark5.SetActive(true);
        }

        // S, T and B are checked in that order, so S wins if more than one is 1. If none is 1, the
        // sizes keep their last values. The chosen icon is enlarged to 15 by 40 (tilt uses 15 by
        // 35), and the others are set to 5 by 20.
        if (PlayerPrefs.GetInt("S") == 1)
        {
            steering.sizeDelta = new Vector2(15, 40);
            tilt.sizeDelta = new Vector2(5, 20);
            buttons.sizeDelta = new Vector2(5, 20);
        }
        else if (PlayerPrefs.GetInt("T") == 1)
        {
            steering.sizeDelta = new Vector2(5, 20);
            tilt.sizeDelta = new Vector2(15, 35);
            buttons.sizeDelta = new Vector2(5, 20);
        }
        else if (PlayerPrefs.GetInt("B") == 1)
        {
            steering.sizeDelta = new Vector2(5, 20);
            tilt.sizeDelta = new Vector2(5, 20);
            buttons.sizeDelta = new Vector2(15, 40);
        }
    }

    public void OptionBack()
    {
        Options.SetActive(false);
        Mmenu.SetActive(true);
    }

    /// <summary>
    /// Sets one flag to 1 and the other two to 0, so options finds exactly one match. Tilt and
    /// Buttons follow the same pattern.
    /// </summary>
    public void Steering()
    {
        steering.sizeDelta = new Vector2(15, 40);
        tilt.sizeDelta = new Vector2(5, 20);
        buttons.sizeDelta = new Vector2(5, 20);
        PlayerPrefs.SetInt("S", 1);
        PlayerPrefs.SetInt("T", 0);
        PlayerPrefs.SetInt("B", 0);
    }

    public void Tilt()
    {
        steering.sizeDelta = new Vector2(5, 20);
        tilt.sizeDelta = new Vector2(15, 35);
        buttons.sizeDelta = new Vector2(5, 20);

        PlayerPrefs.SetInt("S", 0);
        PlayerPrefs.SetInt("T", 1);
        PlayerPrefs.SetInt("B", 0);
    }

    public void Buttons()
    {
        steering.sizeDelta = new Vector2(5, 20);
        tilt.sizeDelta = new Vector2(5, 20);
        buttons.sizeDelta = new Vector2(15, 40);
        PlayerPrefs.SetInt("S", 0);
        PlayerPrefs.SetInt("T", 0);
        PlayerPrefs.SetInt("B", 1);
    }

    /// <summary>
    /// Flips the flag first, then the branch updates the icons and saves 1 or 0 under "vib".
    /// </summary>
    public void vibration()
    {
        isvib = !isvib;
        if (isvib)
        {
            isvib = true;
            vibOn.SetActive(true);
            vibOff.SetActive(false);
            PlayerPrefs.SetInt("vib", 1);
        }
        else
        {
            isvib = false;
            vibOn.SetActive(false);
            vibOff.SetActive(true);
            PlayerPrefs.SetInt("vib", 0);
        }
    }

    /// <summary>
    /// Works like vibration but also pauses or resumes all audio, keeping "vol" and
    /// AudioListener.pause in step.
    /// </summary>
    public void Volume()
    {
        isVol = !isVol;

        if (isVol)
        {
            isVol = true;
            volon.SetActive(true);
            voloff.SetActive(false);
            PlayerPrefs.SetInt("vol", 1);
            AudioListener.pause = false;
        }
        else
        {
            isVol = false;
            volon.SetActive(false);
            voloff.SetActive(true);
            PlayerPrefs.SetInt("vol", 0);
            AudioListener.pause = true;
        }
    }

    /// <summary>
    /// Cycles through levels 1 to 5: for example, 3 becomes 4, and 5 becomes 6 and wraps to 1. The
    /// value is only saved inside a matching branch.
    /// </summary>
    public void Sensitivity()
    {
        SenitivityCounter++;

        if (SenitivityCounter > 5)
        {
            SenitivityCounter = 1;
        }

        if (SenitivityCounter == 1)
        {
            Blue1.SetActive(true);
            Blue2.SetActive(false);
            Blue3.SetActive(false);
            Blue4.SetActive(false);
            Blue5.SetActive(false);

            Dark1.SetActive(true);
            Dark2.SetActive(false);
            Dark3.SetActive(false);
            Dark4.SetActive(false);
            Dark5.SetActive(false);
            PlayerPrefs.SetInt("SC", SenitivityCounter);
        }
        else if (SenitivityCounter == 2)
        {
            Blue1.SetActive(false);
            Blue2.SetActive(true);
            Blue3.SetActive(false);
            Blue4.SetActive(false);
            Blue5.SetActive(false);

            Dark1.SetActive(false);
            Dark2.SetActive(true);
            Dark3.SetActive(false);
            Dark4.SetActive(false);
            Dark5.SetActive(false);
            PlayerPrefs.SetInt("SC", SenitivityCounter);
        }
        else if (SenitivityCounter == 3)
        {
            Blue1.SetActive(false);
            Blue2.SetActive(false);
            Blue3.SetActive(true);
            Blue4.SetActive(false);
            Blue5.SetActive(false);

            Dark1.SetActive(false);
            Dark2.SetActive(false);
            Dark3.SetActive(true);
            Dark4.SetActive(false);
            Dark5.SetActive(false);
            PlayerPrefs.SetInt("SC", SenitivityCounter);
        }
        else if (SenitivityCounter == 4)
        {
            Blue1.SetActive(false);
            Blue2.SetActive(false);
            Blue3.SetActive(false);
            Blue4.SetActive(true);
            Blue5.SetActive(false);

            Dark1.SetActive(false);
            Dark2.SetActive(false);
            Dark3.SetActive(false);
            Dark4.SetActive(true);
            Dark5.SetActive(false);
            PlayerPrefs.SetInt("SC", SenitivityCounter);
        }
        else if (SenitivityCounter == 5)
        {
            Blue1.SetActive(false);
            Blue2.SetActive(false);
            Blue3.SetActive(false);
            Blue4.SetActive(false);
            Blue5.SetActive(true);

            Dark1.SetActive(false);
            Dark2.SetActive(false);
            Dark3.SetActive(false);
            Dark4.SetActive(false);
            Dark5.SetActive(true);
            PlayerPrefs.SetInt("SC", SenitivityCounter);
        }
    }

    /// <summary>
    /// This saves the choice and moves the tick to it.
    /// </summary>
    public void Manual_Gears()
    {
        PlayerPrefs.SetInt("allowgears",1);
        auto_tick.SetActive(false);
        manual_tick.SetActive(true);
    }
     /// <summary>
     /// Stores 0, which Start treats as automatic gears.
     /// </summary>
     public void Auto_Gears()
    {
        PlayerPrefs.SetInt("allowgears",0);
        auto_tick.SetActive(true);
        manual_tick.SetActive(false);
    }

    /// <summary>
    /// Like the other link buttons, this hands a fixed link to Application.OpenURL.
    /// </summary>
    public void Privacypolicy()
    {
        Application.OpenURL(
            "https://www.facebook.com/sharer/sharer.php?u=https%3A//play.google.com/store/apps/details?id=com.example.helicopter.ambulance.rescue911i%26hl=en"
        );
    }

    /// <summary>
    /// Sets the indicator style, starts the indicator, then ends after a zero-second wait. This
    /// class never calls StopActivityIndicator.
    /// </summary>
    IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }

    /// <summary>
    /// A time scale of 0 freezes scaled time while the app is paused, which also delays the
    /// seven-second Buttons call. Resuming sets it back to 1.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }
}
